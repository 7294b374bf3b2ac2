// The host's part of the two scenes: every script of src/ on an object as its code expects.
// Objects are boxes; clips and objects are named after the fields that hold them.
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Host.Load looks a scene up by these names, so any scene name it is given must match one
    /// registered here exactly.
    /// </summary>
    public static void Register() {
        Host.Register("MenuPrincipal", MenuPrincipal);
        Host.Register("Level1", Level1);
    }

    /// <summary>
    /// Objects start active, so passing false logs nothing and sends OnDisable to no script, since
    /// none has started while the scene is being built.
    /// </summary>
    static GameObject Obj(string name, bool active = true) {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Position is the box's centre and scale is its full size: Terrain at y = -5 with height 10
    /// spans -10 to 0, which puts its top at ground level.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, float w, float h, float d, string tag = "Untagged", bool trigger = false) {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, z);
        g.transform.localScale = new Vector3(w, h, d);
        // Every box gets a BoxCollider, and trigger boxes mark zones instead of blocking.
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// Cubes share the Cube tag, so size, mass and position are their only differences; each gets
    /// its own BlockSND clips and a reference to the shared Impact prefab.
    /// </summary>
    static GameObject Cube(string name, float x, float y, float z, float size, float mass, GameObject impact) {
        GameObject g = Box(name, x, y, z, size, size, size, "Cube");
        g.AddComponent<Rigidbody>().mass = mass;
        BlockSND snd = g.AddComponent<BlockSND>();
        snd.BlockCrash = new AudioClip("BlockCrash");
        snd.BlockCrashWall = new AudioClip("BlockCrashWall");
        snd.Impact = impact;
        return g;
    }

    /// <summary>
    /// An AudioSource with no clip is for sounds a script picks itself, and a named clip is for a
    /// source that plays one sound.
    /// </summary>
    static AudioSource Sound(GameObject g, string clip = null) {
        AudioSource src = g.AddComponent<AudioSource>();
        if (clip != null) src.clip = new AudioClip(clip);
        return src;
    }

    /// <summary>
    /// Three clips are named after the field with 0, 1 and 2 appended, e.g. ftsp_grama0 to
    /// ftsp_grama2.
    /// </summary>
    static AudioClip[] Clips(string field) {
        return new[] { new AudioClip(field + "0"), new AudioClip(field + "1"), new AudioClip(field + "2") };
    }

    // Preenche um campo [SerializeField] privado, como o Inspector da Unity.
    static void Set(object script, string field, object value) {
        // The field must be a private field declared on the script's own class: a private field of
        // a base class or a misspelt name makes GetField return null, and the call then throws.
        script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
    }

    /// <summary>
    /// Three toggles, each on its own active object; a click of SetScreenResolution from the host
    /// turns on the one at the clicked index.
    /// </summary>
    static Toggle[] Toggles() {
        return new[] { Obj("resolutionToggles0").AddComponent<Toggle>(), Obj("resolutionToggles1").AddComponent<Toggle>(), Obj("resolutionToggles2").AddComponent<Toggle>() };
    }

    static Slider[] Sliders() {
        return new[] { Obj("volumeSliders0").AddComponent<Slider>(), Obj("volumeSliders1").AddComponent<Slider>(), Obj("volumeSliders2").AddComponent<Slider>() };
    }

    static void MenuPrincipal() {
        GameObject background = Obj("background");
        background.AddComponent<CanvasRenderer>();
        background.AddComponent<Hue>();
        GameObject overlay = Obj("fade");
        overlay.AddComponent<CanvasRenderer>();
        Fade fade = overlay.AddComponent<Fade>();
        fade.velFade = 0.5f;
        fade.telaFacul = Obj("telaFacul");
        fade.telaGrupo = Obj("telaGrupo");

        Menu menu = Obj("Menu").AddComponent<Menu>();
        menu.frontTela = Obj("frontTela", false);
        menu.logo = Obj("logo", false);
        // The logo starts inactive, so its logoRotation gets no Start or Update until something
        // activates it.
        menu.logo.AddComponent<logoRotation>().velocity = 1;
        menu.mandala1 = Obj("mandala1", false);
        menu.mandala2 = Obj("mandala2", false);
        menu.mandala3 = Obj("mandala3", false);
        menu.optionMenuHolder = Obj("optionMenuHolder", false);
        menu.mainMenuHolder = Obj("mainMenuHolder", false);
        menu.credits = Obj("credits", false);
        menu.volumeSliders = Sliders();
        menu.resolutionToggles = Toggles();
        menu.quality = Obj("quality").AddComponent<Dropdown>();
        // There are three widths, as many as resolution toggles, so one index picks both a toggle
        // and a width.
        menu.screenwidths = new[] { 1280, 1366, 1920 };

        GameObject botao = Obj("botao");
        Sound(botao);
        // The audios field is private, so it is filled through Set; the button's AudioSource has
        // no clip of its own.
        Set(botao.AddComponent<MainMenuButtonScript>(), "audios", Clips("audios"));
        // CtrlSound's mixer is a plain object named mixer.
        Obj("CtrlSound").AddComponent<CtrlSound>().mixer = new AudioMixer { name = "mixer" };
    }

    static void Level1() {
        // Chao: grama no inicio, agua, concreto para os dois lados. O topo fica em y = 0.
        Box("Terrain", 0, -5, 0, 40, 10, 80);
        // The ground pieces sit side by side along x, all 80 deep in z: Terrain covers -20 to 20,
        // agua 20 to 40, concreto 40 to 180 and concretoPedra -160 to -20.
        Box("agua", 30, -5, 0, 20, 10, 80, "Water");
        Box("concreto", 110, -5, 0, 140, 10, 80);
        Box("concretoPedra", -90, -5, 0, 140, 10, 80);

        // Impact is marked as a prefab, so it never counts as live: its scripts do not run and
        // Host.Find skips it, while copies made by Instantiate are live.
        GameObject impact = Obj("Impact");
        impact.AddComponent<ImpactScript>();
        Sound(impact);
        Host.Prefab(impact);

        // O jogador, com a camara, a arma e a mao.
        GameObject player = Obj("Player");
        player.tag = "Player";
        // At y = 1 the player stands just above the ground top at y = 0.
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<CharacterController>();
        Sound(player);
        NovoControl control = player.AddComponent<NovoControl>();
        control.maxSpeed = 3;
        control.maxSprint = 5;
        FootStepsSND steps = player.AddComponent<FootStepsSND>();
        // For each of the three surfaces this fills three private fields, nine in all, and the
        // names must match FootStepsSND's fields.
        foreach (string piso in new[] { "concreto", "grama", "agua" }) {
            Set(steps, "ftsp_" + piso, Clips("ftsp_" + piso));
            Set(steps, "pula_" + piso, new AudioClip("pula_" + piso));
            Set(steps, "aterriza_" + piso, new AudioClip("aterriza_" + piso));
        }
        // Queda is given the player's own transform.
        player.AddComponent<Queda>().player = player.transform;
        player.AddComponent<Esmagado>();
        GameObject cam = Obj("camera");
        // As a child of the player, the camera and everything under it are live only while the
        // player is.
        cam.transform.parent = player.transform;
        cam.transform.position = new Vector3(0, 1.8f, 0);
        player.AddComponent<CamControl>().cam = cam;
        cam.AddComponent<Animator>();
        cam.AddComponent<CamAnim>();
        Sound(cam);
        ArmaRaycast arma = cam.AddComponent<ArmaRaycast>();
        arma.distancia = 100;
        arma.alvoA = Obj("alvoA");
        arma.alvoB = Obj("alvoB");
        // Both targets are prefabs: ArmaRaycast holds the originals, which stay out of the scene.
        Host.Prefab(arma.alvoA);
        Host.Prefab(arma.alvoB);
        arma.hudA = Obj("hudA");
        arma.hudB = Obj("hudB");
        arma.hudC = Obj("hudC");
        arma.om_hit = new AudioClip("om_hit");
        arma.om_pull = new AudioClip("om_pull");
        GameObject mao = Obj("mao");
        // The hand hangs under the camera and carries its own Animator for Animacao.
        mao.transform.parent = cam.transform;
        mao.AddComponent<Animator>();
        mao.AddComponent<Animacao>();

        // Morte e checkpoints.
        GameObject checkpoint0 = Box("checkpoint0", 0, 2, 0, 4, 4, 4, "Untagged", true);
        checkpoint0.AddComponent<Checkpoint>();
        // checkpoint1 stands over concreto at x = 50.
        Box("checkpoint1", 50, 2, 0, 4, 4, 4, "Untagged", true).AddComponent<Checkpoint>();
        GameObject controler = Obj("GameControler");
        controler.AddComponent<CanvasRenderer>();
        GameControler game = controler.AddComponent<GameControler>();
        // GameControler and LevelManagner both start with checkpoint0 as the current checkpoint.
        game.currentCheckpoint = checkpoint0;
        game.telaDie = Obj("telaDie", false);
        game.player = player;
        // The death sound source sits on the controller object itself.
        game.somDeath = Sound(controler);
        game.death1 = new AudioClip("death1");
        game.death2 = new AudioClip("death2");
        Obj("KillPlayer").AddComponent<KillPlayer>().player = player;
        Obj("LevelManagner").AddComponent<LevelManagner>().currentCheckpoint = checkpoint0;

        // Cubos e paredes para a arma, perto do inicio.
        Cube("cubo1", 0, 1, 10, 2, 10, impact);
        Box("parede1", 12, 3, 0, 1, 6, 8, "Wall");
        // Size 3 with its centre at y = 1.5 also rests on the ground, and its mass of 100 is ten
        // times that of the other cubes.
        GameObject bloco = Cube("blocoGrande", 45, 1.5f, 15, 3, 100, impact);
        bloco.GetComponent<BlockSND>().isBig = true;
        // superHeavyCrash is private, and it is set only for this big block.
        Set(bloco.GetComponent<BlockSND>(), "superHeavyCrash", new AudioClip("superHeavyCrash"));
        // This wall has a rigidbody of mass 50, unlike the other walls.
        Box("paredeMovel", 130, 3, 25, 1, 6, 4, "Wall").AddComponent<Rigidbody>().mass = 50;
        GameObject teto = Box("tetoDie", 140, 3.5f, -20, 6, 1, 6);
        // Without gravity, the slab hangs between y 3 and 4.
        teto.AddComponent<Rigidbody>().useGravity = false;

        // Puzzle de luz: tres paredes, cada uma com a sua caixa amarela, e a parede final.
        GameObject portaoLuz2 = Box("portaoLuz2", 97, 3, 0, 1, 6, 80);
        portaoLuz2.AddComponent<abrirPortão>();
        for (int i = 1; i <= 3; i++) {
            // Walls stand at x = 45 + 15 i, so i = 1, 2 and 3 give 60, 75 and 90, each at z = 20
            // with its yellow box 8 units in front at z = 12.
            puzzleWall wall = Box("puzzleWall" + i, 45 + 15 * i, 3, 20, 8, 6, 1, "Wall").AddComponent<puzzleWall>();
            // Each wall's light and particles start inactive.
            wall.luz = Obj("luz" + i, false);
            wall.particula = Obj("particula" + i, false);
            wall.boxAmarelo = Cube("boxAmarelo" + i, 45 + 15 * i, 1, 12, 2, 10, impact);
        }
        // The final wall continues the row at x = 105, with boxAmarelo4 in front of it at z = 12.
        puzzleWallFinal final = Box("puzzleWallFinal", 105, 3, 20, 8, 6, 1, "Wall").AddComponent<puzzleWallFinal>();
        final.luz = Obj("luzFinal", false);
        final.particula = Obj("particulaFinal", false);
        final.boxAmarelo = Cube("boxAmarelo4", 105, 1, 12, 2, 10, impact);

        // Itens, portao1 e o elevador.
        GameObject somItem = Obj("snd");
        Sound(somItem);
        Host.Prefab(somItem);
        // Both items share the same two light objects, and both start inactive.
        GameObject luz1 = Obj("luz1Item", false), luz2 = Obj("luz2Item", false);
        // item2 is made before the loop, so the loop also gives it an Item script; it starts
        // inactive.
        final.item = Box("item2", 105, 1, 5, 1, 1, 1, "Untagged", true);
        final.item.SetActive(false);
        foreach (GameObject holder in new[] { Box("item1", 50, 1, -10, 1, 1, 1, "Untagged", true), final.item }) {
            Item item = holder.AddComponent<Item>();
            item.item_pickup = new AudioClip("item_pickup");
            item.snd = somItem;
            item.luz1 = luz1;
            item.luz2 = luz2;
        }
        // portao1 closes the floor's full depth at x = 150, on the near side of the iguana.
        Box("portao1", 150, 3, 0, 1, 6, 80).AddComponent<abrirPortão>();
        GameObject fab = Obj("fab");
        Sound(fab);
        Host.Prefab(fab);
        // The elevator trigger, 6 by 4 by 6 at (125, 2, -25), spans x 122 to 128 and z -28 to -22.
        GameObject elevadorBox = Box("elevador", 125, 2, -25, 6, 4, 6, "Untagged", true);
        elevadorBox.AddComponent<Animator>();
        Sound(elevadorBox, "elevadorSom");
        elevador eleva = elevadorBox.AddComponent<elevador>();
        eleva.textoE = Obj("textoE", false);
        eleva.fab = fab;
        // terreno spans y -1 to 0, so its top is level with the ground.
        eleva.terreno = Box("terreno", 125, -0.5f, -35, 6, 1, 6);
        eleva.item_place = new AudioClip("item_place");
        GameObject imagemFinal = Obj("imagemFinal", false), logoFinal = Obj("logoFinal", false), finalWalls = Obj("finalWalls");
        GameObject branca = Obj("fadeBranca");
        branca.AddComponent<CanvasRenderer>().SetAlpha(0);
        foreach (string porta in new[] { "portaEleva1", "portaEleva2" }) {
            // Doors of width 1 at x 121.5 and 128.5 cover x 121 to 122 and 128 to 129, just
            // outside the elevator's sides, and z -22 to -21, just beyond its edge at z = -22.
            GameObject door = Box(porta, porta == "portaEleva1" ? 121.5f : 128.5f, 2, -21.5f, 1, 4, 1);
            // Each door's Animator starts disabled.
            door.AddComponent<Animator>().enabled = false;
            abrirElevador abrir = door.AddComponent<abrirElevador>();
            abrir.imagemFinal = imagemFinal;
            abrir.logoFinal = logoFinal;
            abrir.finalWalls = finalWalls;
            // Both doors share one white overlay, which starts fully transparent.
            abrir.fadeBranca = branca.GetComponent<CanvasRenderer>();
        }
        Box("LuzEvador2", 125, 2, -15, 6, 4, 2, "Untagged", true).AddComponent<elevaluzcontrol>().mensagem = Obj("mensagem", false);

        // Borboleta, chao que a chama, tutorial, alavanca e pedra, a esquerda do inicio.
        GameObject borboleta = Obj("borboleta");
        borboleta.transform.position = new Vector3(-10, 1, 0);
        borboleta.AddComponent<Animator>();
        SphereCollider colisor = borboleta.AddComponent<SphereCollider>();
        colisor.isTrigger = true;
        // This is a sphere trigger of radius 3 around the butterfly at (-10, 1, 0).
        colisor.radius = 3;
        borboleta.AddComponent<AIborboleta>().body = borboleta.transform;
        // A thin trigger wall at x = -30 spans x -31 to -29 and the full depth.
        Box("ground", -30, 2, 0, 2, 4, 80, "Untagged", true).AddComponent<ground>();
        // The text zone covers x -150 to -30 over the full depth.
        TelaTexto tela = Box("telaTexto", -90, 2, 0, 120, 4, 80, "Untagged", true).AddComponent<TelaTexto>();
        tela.text1 = Obj("text1");
        tela.text1.tag = "Text";
        // The two tags differ in case, and tags are compared exactly, so a lookup by one never
        // finds the other.
        Obj("dica").tag = "text";
        // Four text objects, all starting inactive.
        tela.text = new[] { Obj("texto0", false), Obj("texto1", false), Obj("texto2", false), Obj("texto3", false) };
        Alavanca alavanca = Box("alavanca", -40, 1, -10, 2, 2, 2, "Untagged", true).AddComponent<Alavanca>();
        alavanca.gameObject.AddComponent<Animator>().enabled = false;
        alavanca.cubeReserva = Cube("cubeReserva", -45, 1, -15, 2, 10, impact);
        // The spare cube starts inactive.
        alavanca.cubeReserva.SetActive(false);
        alavanca.textE = Obj("textE", false);
        GameObject girando = Box("cuboGirando", -40, 3, 10, 2, 2, 2);
        // Being kinematic, this cube is not pushed by physics; Rotation turns it.
        girando.AddComponent<Rigidbody>().isKinematic = true;
        girando.AddComponent<Rotation>().vel = 30;
        // The stone carries the Cube tag like the cubes, with mass 50 and its own sound.
        GameObject pedra = Box("pedra", -125, 2, 10, 4, 4, 4, "Cube");
        pedra.AddComponent<Rigidbody>().mass = 50;
        Sound(pedra, "pedraSom");
        pedra.AddComponent<PedraPortao>();
        Box("paredePedra", -105, 3, 5, 1, 6, 30, "Wall");

        // Musica: o gatilho 1 comeca, o 2 troca de faixa.
        GameObject musica = Obj("musica");
        // One source plays the music: both triggers hold it, and track1 is its starting clip.
        AudioSource faixa = Sound(musica, "track1");
        foreach (string nome in new[] { "1", "2" }) {
            // Trigger 1 stands at x = 15 on the grass and trigger 2 at x = 100, each covering the
            // full depth.
            SoundtrackTransition trilha = Box(nome, nome == "1" ? 15 : 100, 2, 0, 2, 4, 80, "Untagged", true).AddComponent<SoundtrackTransition>();
            // cc is private, and it receives the player's CharacterController.
            Set(trilha, "cc", player.GetComponent<CharacterController>());
            trilha.pSource = faixa;
            trilha.track1 = faixa.clip;
            trilha.track2 = new AudioClip("track2");
        }

        // Iguana, atras do portao1, o cubo que a mata e a parede para onde a arma o puxa.
        GameObject iguana = Box("iguana", 165, 1, 0, 4, 2, 4, "Untagged", true);
        Animator iguanaAnim = iguana.AddComponent<Animator>();
        iguana.AddComponent<IguanaCharacter>();
        iguana.AddComponent<IguanaUserController>();
        mataIguana mata = iguana.AddComponent<mataIguana>();
        // mataIguana is given the same Animator that IguanaCharacter finds on this object.
        mata.anim = iguanaAnim;
        mata.texto = Obj("textoIguana", false);
        Cube("cubeFinal", 160, 1, 15, 2, 10, impact);
        Box("paredeIguana", 167, 3, -5, 1, 6, 4, "Wall");

        // Os outros controladores, cada um no seu objeto, e o resto do cenario.
        GameObject luz = Obj("pointLight");
        luz.AddComponent<Light>().intensity = 1.5f;
        luz.AddComponent<pointLight>().vel = 0.1f;
        GameObject outro = Obj("CharacterControl");
        // CharacterControl sits away from the start, at (-60, 1, -30), with its own
        // CharacterController.
        outro.transform.position = new Vector3(-60, 1, -30);
        outro.AddComponent<CharacterController>();
        outro.AddComponent<CharacterControl>();
        Cube("caixa", -57, 1, -30, 2, 10, impact);
        GameObject corpo = Box("PlayerCorpo", -60, 0.5f, 30, 1, 1, 1);
        corpo.AddComponent<Rigidbody>();
        corpo.AddComponent<Player>();
        GameObject zuera = Obj("Zuera");
        // Zuera stands 50 units up at z = -200, outside the floor's z range of -40 to 40.
        zuera.transform.position = new Vector3(0, 50, -200);
        zuera.AddComponent<CharacterController>();
        zuera.AddComponent<Zuera>();
        GameObject alvo = Obj("alvo");
        // alvo has a ParticleSystem on its own object.
        alvo.AddComponent<ParticleSystem>();
        alvo.AddComponent<AlvoTiro>();
        Obj("tutorialArma").AddComponent<tutorialArma>();
        Obj("portaoLuz").AddComponent<portãoLuzAbrir>();

        // Menu de pausa.
        GameObject pausa = Obj("MenuPause");
        MenuPause menu = pausa.AddComponent<MenuPause>();
        // The pause menu holders start inactive.
        menu.mainMenuHolder = Obj("mainMenuHolder", false);
        menu.Mira = Obj("Mira");
        menu.optionMenuHolder = Obj("optionMenuHolder", false);
        menu.volumeSliders = Sliders();
        menu.resolutionToggles = Toggles();
        menu.quality = Obj("quality").AddComponent<Dropdown>();
        menu.screenwidths = new[] { 1280, 1366, 1920 };
        // The pause object has its own CtrlSound, with a separate mixer object.
        pausa.AddComponent<CtrlSound>().mixer = new AudioMixer { name = "mixer" };
        GameObject escuro = Obj("fadePause");
        // The pause overlay starts fully transparent.
        escuro.AddComponent<CanvasRenderer>().SetAlpha(0);
        escuro.AddComponent<fadePause>();
    }
}
