using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: each test starts from an empty scene at time 0, with no input
// held and the multipliers at 1, and builds its objects as a scene would.
public abstract class Escena
{
    protected Escena()
    {
        EngineHost.Reset();
        MoverJugador.multiplicadorVelocidad = 1;
        MoverJugador.multiplicadorFuerzaSalto = 1;
    }

    protected static GameObject Objeto(string nombre, string tag = "Untagged", float x = 0, float y = 0, bool trigger = false)
    {
        var objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0);
        objeto.AddComponent<CircleCollider2D>().isTrigger = trigger;
        return objeto;
    }

    protected static T Script<T>(GameObject objeto, params (string campo, object valor)[] campos) where T : Component, new()
    {
        var script = objeto.AddComponent<T>();
        foreach (var (campo, valor) in campos)
        {
            EngineHost.Set(script, campo, valor);
        }
        return script;
    }

    // One frame is one physics step (0.02 s).
    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.Frame(0.02f);
        }
    }

    // Down for one frame, then up for one, so that a jump asked for in Update reaches FixedUpdate.
    protected static void Pulsar(string tecla)
    {
        EngineHost.Hold(tecla, true);
        Frames(1);
        EngineHost.Hold(tecla, false);
        Frames(1);
    }

    // Walking at axis 1 gives a velocity x of 5 (250 x 0.02); a jump gives a velocity y of 8 (400 x 0.02).
    protected static GameObject Jugador(float x = 0, float y = 0)
    {
        var jugador = Objeto("Jugador", "Player", x, y);
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        Script<MoverJugador>(jugador, ("velocidadMovimiento", 250f), ("fuerzaSalto", 400f));
        Script<VidaJugador>(jugador);
        return jugador;
    }
}
