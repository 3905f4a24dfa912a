using UnityEngine;
using Xunit;

public class JugadorTests : Escena
{
    [Fact]
    public void CaminaConElEjeYSeVoltea()
    {
        var jugador = Jugador();
        var cuerpo = jugador.GetComponent<Rigidbody2D>();
        EngineHost.SetAxis("Horizontal", 1);
        // The expected 0.1 is one 0.02 s step at 5. So the first frame's physics step ran before
        // the velocity reached 5, and only the second frame's step moved the body.
        Frames(2);
        Assert.Equal(5, cuerpo.velocity.x, 3);
        Assert.Equal(0.1f, jugador.transform.position.x, 3);
        Assert.True(jugador.GetComponent<Animator>().GetBool("Caminando"));
        EngineHost.SetAxis("Horizontal", -1);
        Frames(2);
        Assert.Equal(-5, cuerpo.velocity.x, 3);
        // Facing left is expected to set scale x to -0.5, not -1.
        Assert.Equal(-0.5f, jugador.transform.localScale.x, 3);
        EngineHost.SetAxis("Horizontal", 0);
        Frames(1);
        Assert.False(jugador.GetComponent<Animator>().GetBool("Caminando"));
    }

    [Fact]
    public void SaltaDosVecesHastaTocarElSuelo()
    {
        var jugador = Jugador();
        var suelo = Objeto("Suelo", "Suelo");
        var cuerpo = jugador.GetComponent<Rigidbody2D>();
        // One frame runs first so that Start has run before any input.
        Frames(1);
        for (int salto = 0; salto < 3; salto++)
        {
            // A falling velocity of -3 is set before each press. The first two presses are
            // expected to replace it with 8 rather than add to it, and the third to leave it
            // unchanged. Bodies have no gravity, so nothing else changes it.
            cuerpo.velocity = new Vector2(0, -3);
            Pulsar("Space");
            Assert.Equal(salto < 2 ? 8 : -3, cuerpo.velocity.y, 3);
        }
        // Touch calls the scripts directly, so the Suelo-tagged contact gives the jumps back with
        // no frame in between.
        EngineHost.Touch(jugador, suelo, true);
        Pulsar("Space");
        Assert.Equal(8, cuerpo.velocity.y, 3);
        Assert.True(jugador.GetComponent<Animator>().GetBool("Saltando"));
    }

    [Fact]
    public void SoloElSueloYLaPlataformaDevuelvenLosSaltos()
    {
        var jugador = Jugador();
        var cuerpo = jugador.GetComponent<Rigidbody2D>();
        Frames(1);
        Pulsar("Space");
        Pulsar("Space");
        cuerpo.velocity = Vector2.zero;
        // An Untagged solid wall restores nothing, so the next press leaves velocity y at the 0
        // set above. Only the Plataforma tag, like Suelo, gives the jumps back.
        EngineHost.Touch(jugador, Objeto("Pared"), true);
        Pulsar("Space");
        Assert.Equal(0, cuerpo.velocity.y, 3);
        EngineHost.Touch(jugador, Objeto("Plataforma", "Plataforma"), true);
        Pulsar("Space");
        Assert.Equal(8, cuerpo.velocity.y, 3);
    }

    [Fact]
    public void DisparaHaciaDondeMiraYEsperaEntreDisparos()
    {
        var jugador = Jugador(2, 1);
        var prefab = EngineHost.Prefab("Flecha");
        prefab.tag = "Flecha";
        prefab.AddComponent<CircleCollider2D>().isTrigger = true;
        // The prefab is fully set up before Arma gets it; Instantiate copies its Flecha fields
        // into every arrow.
        Script<Flecha>(prefab, ("velocidadMovimiento", 10f), ("vidaUso", 2));
        Script<Arma>(jugador).proyectil = prefab;
        Frames(1);
        Pulsar("Fire1");
        var primera = Assert.Single(GameObject.FindGameObjectsWithTag("Flecha"));
        // 2.2 is 0.2 ahead of the player's x of 2, which is also one 0.02 s frame at the arrow's
        // speed of 10.
        Assert.Equal(2.2f, primera.transform.position.x, 3);
        Assert.Equal(1, primera.transform.position.y, 3);
        // A second press two frames later is expected to make no arrow.
        Pulsar("Fire1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Flecha"));
        Frames(50);
        // 50 frames (1 s) pass before the next shot, then two frames at axis -1 turn the player
        // left.
        EngineHost.SetAxis("Horizontal", -1);
        Frames(2);
        Pulsar("Fire1");
        var flechas = GameObject.FindGameObjectsWithTag("Flecha");
        Assert.Equal(2, flechas.Length);
        // The tag search lists objects in creation order, so index 1 is the newer arrow.
        Assert.Equal(-1, flechas[1].transform.localScale.x);
        Assert.True(flechas[1].transform.position.x < jugador.transform.position.x);
        // Arrows never hit anything, since contacts come only from Touch. After 50 more frames,
        // the first arrow, about 2.1 s old, is expected to be gone, while the second, about 1 s
        // old, remains.
        Frames(50);
        Assert.True(primera == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("Flecha"));
    }

    [Fact]
    public void LaVidaSumaYRestaElTamañoDelArgumento()
    {
        var vida = Script<VidaJugador>(Objeto("Jugador", "Player"));
        Assert.Equal(100, vida.consultarVida());
        // Losing 10 and -3 both subtract: 100 - 13 = 87. Gaining 5 and -2 both add: 87 + 7 = 94.
        // modificarVida keeps the sign: 94 - 4 = 90.
        vida.perderVida(10);
        vida.perderVida(-3);
        Assert.Equal(87, vida.consultarVida());
        vida.ganarvida(5);
        vida.ganarvida(-2);
        Assert.Equal(94, vida.consultarVida());
        vida.modificarVida(-4);
        Assert.Equal(90, vida.consultarVida());
    }

    [Fact]
    public void ReapareceEnElPuntoDeRespawnConLaMismaVida()
    {
        var jugador = Jugador(10, -20);
        var sistema = Script<SystemRespawn>(Objeto("SistemaRespawn"));
        sistema.posRespawn = Objeto("Punto", x: -5, y: 2).transform;
        sistema.player = jugador;
        var caida = Objeto("Caida", "Respawn", trigger: true);
        // One frame runs every Start before the contacts.
        Frames(1);
        // An Untagged trigger leaves the player where it is. A Touch's messages reach only the two
        // touching objects' own scripts, never SistemaRespawn's object directly.
        EngineHost.Touch(jugador, Objeto("Agua", trigger: true), true);
        Assert.Equal(10, jugador.transform.position.x);
        EngineHost.Touch(jugador, caida, true);
        // The Respawn-tagged trigger moves the player to the point at (-5, 2) with no frame in
        // between, and health stays at 100.
        Assert.Equal(-5, jugador.transform.position.x);
        Assert.Equal(2, jugador.transform.position.y);
        Assert.Equal(100, jugador.GetComponent<VidaJugador>().consultarVida());
    }
}
