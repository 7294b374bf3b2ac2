using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: the game's static fields back at their first values, the host's scenes
/// registered, and the event log kept to read.
/// </summary>
public abstract class Jogo {
    static readonly List<(FieldInfo, object)> inicio = typeof(Menu).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();
    readonly StringWriter log = new StringWriter();

    protected Jogo() {
        Host.Writer = log;
        Scenes.Register();
    }

    /// <summary>Starts the game afresh in the scene (none: goes on where it is) and plays the host's commands, then hands back what they logged.</summary>
    protected string Jogar(string cena, params string[] comandos) {
        if (cena != null) {
            foreach (var (campo, valor) in inicio) campo.SetValue(null, valor);
            Time.timeScale = 1;
            Host.Load(cena);
        }
        int antes = log.ToString().Length;
        foreach (string comando in comandos) Program.Execute(comando);
        return log.ToString().Substring(antes);
    }

    /// <summary>The log without its time column, so that events can be matched in order.</summary>
    protected static string SemTempo(string registo) { return Regex.Replace(registo, @"(?m)^[\d.]+ ", ""); }

    protected static GameObject Obj(string nome) { return Host.Find(nome); }

    protected static void Pos(string nome, float x, float y, float z) { Obj(nome).transform.position = new Vector3(x, y, z); }

    protected static void Vel(string nome, float x, float y, float z) { Comp<Rigidbody>(nome).velocity = new Vector3(x, y, z); }

    protected static T Comp<T>(string nome) { return Host.Find(nome).GetComponent<T>(); }
}
