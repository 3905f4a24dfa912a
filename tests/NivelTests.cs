/*
 * Exercises level objects through Escena's helpers and checks their effects on the player, camera
 * and active scene. Each test builds objects with Jugador or Objeto, attaches a script with Script
 * (optionally setting named fields), advances time with Frames or Pulsar, and fakes trigger enter
 * and exit with EngineHost.Touch. Some asserts read static state, such as MoverJugador's
 * multipliers and Moneda's coin counter.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NivelTests : Escena
{
    [Fact]
    public void ElFuegoQuitaCincoYLuegoDosCadaIntervalo()
    {
        var jugador = Jugador();
        var fuego = Objeto("Fuego", trigger: true);
        Script<Fuego>(fuego, ("tiempoEntreDaño", 1f));
        var vida = jugador.GetComponent<VidaJugador>();
        // The frame lets the fire's setup run first; contact is then expected to leave 95 at once,
        // nothing more after 45 frames, and 93 by frame 55 with the 1-second interval.
        Frames(1);
        EngineHost.Touch(jugador, fuego, true);
        Assert.Equal(95, vida.consultarVida());
        Frames(45);
        Assert.Equal(95, vida.consultarVida());
        Frames(10);
        Assert.Equal(93, vida.consultarVida());
        EngineHost.Touch(jugador, fuego, false);
        // After the exit, 100 frames without change show the repeated damage has stopped.
        Frames(100);
        Assert.Equal(93, vida.consultarVida());
    }

    [Fact]
    public void LaMonedaSeCuentaUnaVezYDesaparece()
    {
        // The counter is private and static, so it is read by reflection and compared with antes,
        // keeping the test valid whatever earlier tests collected.
        var contador = typeof(Moneda).GetField("contadorMonedas", BindingFlags.NonPublic | BindingFlags.Static);
        int antes = (int)contador.GetValue(null);
        var jugador = Jugador();
        var moneda = Objeto("Moneda", trigger: true);
        Script<Moneda>(moneda);
        Frames(1);
        // A non-player touch must not count, and two player touches must count only once.
        EngineHost.Touch(Objeto("Enemigo"), moneda, true);
        Assert.Equal(antes, contador.GetValue(null));
        EngineHost.Touch(jugador, moneda, true);
        EngineHost.Touch(jugador, moneda, true);
        Assert.Equal(antes + 1, contador.GetValue(null));
        // The coin must still exist 20 frames later and be gone by 30; Unity's == reports
        // destroyed objects as null.
        Frames(20);
        Assert.False(moneda == null);
        Frames(10);
        Assert.True(moneda == null);
    }

    [Fact]
    public void LaMonedaPulsaEntreSusEscalas()
    {
        var moneda = Objeto("Moneda");
        Script<RenderMoneda>(moneda, ("tamañoEscalaMinima", 0.8f), ("tamañoEscalaMaxima", 1.2f));
        Frames(1);
        // After one frame the scale is expected within 0.01 of (1,1) with y above 1, so the pulse
        // starts near the middle of 0.8 and 1.2 and grows first.
        Assert.Equal(0.01f, Vector2.Distance(moneda.transform.localScale, new Vector2(1, 1)), 4);
        Assert.True(moneda.transform.localScale.y > 1);
        float minima = 1, maxima = 1;
        // Over 200 frames the pulse must reach both configured limits to 4 decimals.
        for (int i = 0; i < 200; i++)
        {
            Frames(1);
            minima = System.Math.Min(minima, moneda.transform.localScale.x);
            maxima = System.Math.Max(maxima, moneda.transform.localScale.x);
        }
        Assert.Equal(0.8f, minima, 4);
        Assert.Equal(1.2f, maxima, 4);
    }

    [Fact]
    public void ElPowerUpDeVelocidadMultiplicaPorCincoDuranteCincoSegundos()
    {
        var jugador = Jugador();
        var powerUp = Objeto("PowerUp", trigger: true);
        Script<PowerUpVelocidad>(powerUp);
        EngineHost.SetAxis("Horizontal", 1);
        Frames(1);
        EngineHost.Touch(jugador, powerUp, true);
        Frames(1);
        // 25 is the expected x speed with the axis at 1 while boosted; the pickup is only
        // deactivated at this point.
        Assert.Equal(25, jugador.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.False(powerUp.activeSelf);
        // After 250 frames the boost must be over, the static multiplier back to 1 and the pickup
        // destroyed.
        Frames(250);
        Assert.Equal(1, MoverJugador.multiplicadorVelocidad);
        Assert.True(powerUp == null);
    }

    [Fact]
    public void ElPowerUpDeSaltoDuplicaElImpulsoDuranteCincoSegundos()
    {
        var jugador = Jugador();
        var powerUp = Objeto("PowerUp", trigger: true);
        Script<PowerUpSalto>(powerUp);
        Frames(1);
        EngineHost.Touch(jugador, powerUp, true);
        Pulsar("Space");
        // 16 is the expected vertical speed of the boosted jump right after Pulsar presses Space.
        Assert.Equal(16, jugador.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.False(powerUp.activeSelf);
        Frames(250);
        Assert.Equal(1, MoverJugador.multiplicadorFuerzaSalto);
        Assert.True(powerUp == null);
    }

    [Fact]
    public void LaArenaFrenaSoloMientrasSeEstaDentro()
    {
        var jugador = Jugador();
        var arena = Objeto("Arena", trigger: true);
        Script<TrampaArena>(arena);
        EngineHost.SetAxis("Horizontal", 1);
        Frames(1);
        // An enemy entering the sand must leave the multiplier untouched.
        EngineHost.Touch(Objeto("Enemigo"), arena, true);
        Assert.Equal(1, MoverJugador.multiplicadorVelocidad);
        EngineHost.Touch(jugador, arena, true);
        Frames(1);
        // Inside the sand the x speed is expected to be 1; leaving must restore the multiplier
        // with no frame in between.
        Assert.Equal(1, jugador.GetComponent<Rigidbody2D>().velocity.x, 3);
        EngineHost.Touch(jugador, arena, false);
        Assert.Equal(1, MoverJugador.multiplicadorVelocidad);
    }

    [Fact]
    public void LaPlataformaMovilLlevaAlJugadorEncima()
    {
        var plataforma = Objeto("Plataforma", "Plataforma");
        Script<PlataformaMovil>(plataforma, ("velocidadMovimiento", 2f)).puntosDestino = new[] { Objeto("A"), Objeto("B", x: 4) };
        var jugador = Objeto("Jugador", "Player", 1, 1);
        // At speed 2 the platform is expected at x=2 after 50 frames on its way toward B at x=4.
        Frames(50);
        Assert.Equal(2, plataforma.transform.position.x, 3);
        EngineHost.Touch(jugador, plataforma, true);
        Assert.Equal(plataforma.transform, jugador.transform.parent);
        Frames(25);
        Assert.Equal(3, plataforma.transform.position.x, 3);
        // While parented, the player moves with the platform: the platform goes from 2 to 3, and
        // the player, placed at 1, goes to 2.
        Assert.Equal(2, jugador.transform.position.x, 3);
        Frames(25);
        Assert.Equal(3.04f, plataforma.transform.position.x, 3);
        EngineHost.Touch(jugador, plataforma, false);
        Assert.Null(jugador.transform.parent);
        Frames(10);
        // After leaving, the player keeps the platform's whole shift, 1 + (3.04 - 2) = 2.04, and
        // 10 free frames leave it there.
        Assert.Equal(2.04f, jugador.transform.position.x, 3);
    }

    [Fact]
    public void LaPlataformaQueSeRompeParpadeaYDesaparece()
    {
        var plataforma = Objeto("Plataforma", "Plataforma");
        Script<DestruccionPlataforma>(plataforma);
        var sprite = new GameObject("Sprite");
        var render = sprite.AddComponent<SpriteRenderer>();
        sprite.transform.SetParent(plataforma.transform);
        Frames(1);
        // An enemy touch must not start the break; a Player touch hides the child sprite next
        // frame, shows it 5 frames later, and the platform and its child are gone between 25 and
        // 30 frames after.
        EngineHost.Touch(Objeto("Enemigo"), plataforma, true);
        Frames(10);
        Assert.True(render.enabled);
        EngineHost.Touch(Objeto("Jugador", "Player"), plataforma, true);
        Frames(1);
        Assert.False(render.enabled);
        Frames(5);
        Assert.True(render.enabled);
        Frames(19);
        Assert.False(plataforma == null);
        Frames(5);
        Assert.True(plataforma == null);
        Assert.True(sprite == null);
    }

    [Fact]
    public void LaCamaraSigueAlJugadorDentroDeSusLimites()
    {
        var jugador = Objeto("Jugador", "Player", 100, 0);
        var camara = Objeto("Camara", x: 0, y: 5.05f);
        Script<SeguirJugador>(camara);
        Frames(10);
        // With the player at x=100 the camera is expected to stop at 70.5, keep its y and sit at
        // z=-10.
        Assert.Equal(70.5f, camara.transform.position.x);
        Assert.Equal(5.05f, camara.transform.position.y, 4);
        Assert.Equal(-10, camara.transform.position.z);
        jugador.transform.position = new Vector3(-5, 8, 0);
        Frames(10);
        // y moves gradually: after 10 frames it lies between old and new values, and after 100 it
        // reaches 10 while x stops at -0.35.
        Assert.InRange(camara.transform.position.y, 5.1f, 9.9f);
        Frames(90);
        Assert.Equal(-0.35f, camara.transform.position.x);
        Assert.Equal(10, camara.transform.position.y, 2);
        jugador.transform.position = new Vector3(2, 0, 0);
        Frames(100);
        Assert.InRange(camara.transform.position.y, 5, 5.1f);
    }

    [Fact]
    public void CambiaDeEscenaPorNombreYAlMenuPrincipal()
    {
        var cambio = Script<CambioEscenas>(Objeto("Cambio"));
        // Loading the named scene is expected to destroy this component with the old scene.
        cambio.cambiarEscena("Nivel2");
        Assert.Equal("Nivel2", SceneManager.GetActiveScene().name);
        Assert.True(cambio == null);
        // SendMessage calls cambiarMenuPrincipal by name on the object's components, after which
        // the main menu scene must be active.
        new GameObject("Menu").AddComponent<CambioEscenas>().gameObject.SendMessage("cambiarMenuPrincipal");
        Assert.Equal("MenúPrincipal", SceneManager.GetActiveScene().name);
    }
}
