using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemigoTests : Escena
{
    // An enemy at the origin patrolling (3, 0) and (-3, 0), with a child detection trigger.
    private static GameObject Enemigo(params GameObject[] objetosSoltados)
    {
        var enemigo = Objeto("Enemigo");
        enemigo.AddComponent<NavMeshAgent>();
        // Script adds each script with no fields set. The patrol points are assigned before any
        // frame, so they are in place when Start first runs.
        Script<EnemigoIA>(enemigo).puntosDestino = new[] { Objeto("A", x: 3).transform, Objeto("B", x: -3).transform };
        Script<VidaEnemigo>(enemigo).objetosSoltados = objetosSoltados;
        var deteccion = Objeto("Deteccion", trigger: true);
        // The child keeps its own position when parented. After that, the Transform position
        // setter moves it by the same delta whenever the enemy moves.
        deteccion.transform.SetParent(enemigo.transform);
        Script<EnemigoDeteccionJugador>(deteccion);
        return enemigo;
    }

    [Fact]
    public void PatrullaDePuntoEnPuntoYVuelveAlPrimero()
    {
        var enemigo = Enemigo();
        var agente = enemigo.GetComponent<NavMeshAgent>();
        Frames(10);
        Assert.True(agente.velocity.x > 0);
        Assert.Equal(1, enemigo.transform.localScale.x);
        // By frame 80 (1.6 s) the enemy is expected to have passed x 2.5 near A and turned toward
        // B, facing left.
        Frames(70);
        Assert.True(enemigo.transform.position.x > 2.5f);
        Assert.True(agente.velocity.x < 0);
        Assert.Equal(-1, enemigo.transform.localScale.x);
        Frames(90);
        Assert.True(enemigo.transform.position.x < -2.5f);
        Frames(30);
        Assert.True(agente.velocity.x > 0);
    }

    [Fact]
    public void PersigueAlJugadorMientrasEstaEnLaDeteccion()
    {
        var enemigo = Enemigo();
        var jugador = Jugador(-10, 0);
        var deteccion = enemigo.transform.GetComponentInChildren<EnemigoDeteccionJugador>().gameObject;
        Frames(1);
        // Roca is an Untagged solid collider. Because the detection child is a trigger, both
        // objects get OnTriggerEnter2D, and the enemy must keep patrolling right.
        EngineHost.Touch(Objeto("Roca"), deteccion, true);
        Frames(10);
        Assert.True(enemigo.GetComponent<NavMeshAgent>().velocity.x > 0);
        EngineHost.Touch(jugador, deteccion, true);
        Frames(200);
        Assert.InRange(enemigo.transform.position.x - jugador.transform.position.x, 4, 5.1f);
        EngineHost.Touch(jugador, deteccion, false);
        Frames(20);
        // Both patrol points lie to the right of the stopped enemy, so a resumed patrol shows as a
        // velocity x above 0.
        Assert.True(enemigo.GetComponent<NavMeshAgent>().velocity.x > 0);
    }

    // A seed whose first Random.Range(0, 100) is 50 or more (alta), or under 50.
    private static int Semilla(bool alta)
    {
        // Tries seeds 0 to 99 in order and keeps the first that fits; First throws if none does.
        // Each try reseeds the shared generator, so the caller must reseed with the result before
        // the roll that matters.
        return Enumerable.Range(0, 100).First(semilla =>
        {
            Random.InitState(semilla);
            return Random.Range(0, 100) >= 50 == alta;
        });
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MuereConDosFlechasYSueltaObjetos(bool segundoObjeto)
    {
        // Prefabs stay out of the scene, so the tag search finds only the copies made by
        // Instantiate, which take the tag set here.
        var soltados = new[] { EngineHost.Prefab("Moneda"), EngineHost.Prefab("Corazon") };
        soltados.ToList().ForEach(prefab => prefab.tag = "Soltado");
        var enemigo = Enemigo(soltados);
        var flecha = Objeto("Flecha", "Flecha", trigger: true);
        Frames(10);
        // The player's body contact and the first arrow both come before the check that the enemy
        // is still alive.
        EngineHost.Touch(Jugador(), enemigo, true);
        EngineHost.Touch(flecha, enemigo, true);
        Frames(1);
        // Destroy takes effect at the end of the next Frame, after which the arrow compares equal
        // to null.
        Assert.True(flecha == null);
        Assert.True(enemigo.GetComponent<EnemigoIA>().vivo);
        Random.InitState(Semilla(segundoObjeto));
        // Touch delivers its messages at once, before any frame moves the enemy, so the drops are
        // expected around this position. The first copy lands at x + 2. A second lands at x - 2
        // only when the seeded first roll is 50 or more, and the copies are listed in the order
        // they were made.
        var lugar = enemigo.transform.position;
        EngineHost.Touch(Objeto("Flecha", "Flecha", trigger: true), enemigo, true);
        Frames(1);
        var lugarMuerto = enemigo.transform.position;
        Assert.False(enemigo.GetComponent<EnemigoIA>().vivo);
        var soltadosEn = GameObject.FindGameObjectsWithTag("Soltado").Select(o => o.transform.position.x);
        Assert.Equal(segundoObjeto ? new[] { lugar.x + 2, lugar.x - 2 } : new[] { lugar.x + 2 }, soltadosEn);
        // After death the enemy is expected to stay put for 20 frames and to be destroyed within
        // 31 frames (0.62 s) of the killing hit.
        Frames(20);
        Assert.Equal(lugarMuerto, enemigo.transform.position);
        Frames(10);
        Assert.True(enemigo == null);
    }
}
