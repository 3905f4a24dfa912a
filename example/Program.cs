// The start: plays the engine's part for one small level through the stand-in's host calls, then
// four seconds of input, printing what the scripts computed every half second.
using System;
using UnityEngine;
using UnityEngine.AI;

GameObject Objeto(string nombre, float x, float y, string tag = "Untagged", bool trigger = false)
{
    var objeto = new GameObject(nombre) { tag = tag };
    objeto.transform.position = new Vector3(x, y, 0);
    objeto.AddComponent<CircleCollider2D>().isTrigger = trigger;
    return objeto;
}

string Posicion(GameObject objeto) => $"({objeto.transform.position.x:F2}, {objeto.transform.position.y:F2})";

var flecha = EngineHost.Prefab("Flecha");
flecha.tag = "Flecha";
flecha.AddComponent<CircleCollider2D>().isTrigger = true;
EngineHost.Set(flecha.AddComponent<Flecha>(), "velocidadMovimiento", 10f);
EngineHost.Set(flecha.GetComponent<Flecha>(), "vidaUso", 2);

var suelo = Objeto("Suelo", 0, 0, "Suelo");
var jugador = Objeto("Jugador", 0, 0, "Player");
var cuerpo = jugador.AddComponent<Rigidbody2D>();
jugador.AddComponent<Animator>();
var mover = jugador.AddComponent<MoverJugador>();
EngineHost.Set(mover, "velocidadMovimiento", 250f);
EngineHost.Set(mover, "fuerzaSalto", 400f);
var vida = jugador.AddComponent<VidaJugador>();
jugador.AddComponent<Arma>().proyectil = flecha;

var camara = new GameObject("Camara");
camara.transform.position = new Vector3(0, 5, -10);
camara.AddComponent<SeguirJugador>();

var respawn = new GameObject("Respawn").AddComponent<SystemRespawn>();
respawn.posRespawn = Objeto("PuntoRespawn", 0, 1).transform;
respawn.player = jugador;

var enemigo = Objeto("Enemigo", 12, 0);
enemigo.AddComponent<NavMeshAgent>();
enemigo.AddComponent<EnemigoIA>().puntosDestino = new[] { Objeto("Punto1", 8, 0).transform, Objeto("Punto2", 14, 0).transform };
enemigo.AddComponent<VidaEnemigo>();
var deteccion = Objeto("Deteccion", 12, 0, trigger: true);
deteccion.transform.SetParent(enemigo.transform);
deteccion.AddComponent<EnemigoDeteccionJugador>();

EngineHost.Touch(jugador, suelo, true);
for (int frame = 1; frame <= 80; frame++)
{
    float t = frame * 0.05f;
    EngineHost.SetAxis("Horizontal", t <= 1.6f ? 1 : t <= 2.4f ? -1 : 0);
    EngineHost.Hold("Space", frame == 12);
    EngineHost.Hold("Fire1", frame == 20 || frame == 50);
    EngineHost.Frame(0.05f);
    // The stand-in's bodies have no gravity and nothing holds them up: the host plays both for the
    // player, so that a jump comes down onto the ground, which gives the jumps back.
    if (jugador.transform.position.y > 0)
    {
        cuerpo.velocity += Vector2.up * (-20 * 0.05f);
    }
    else if (cuerpo.velocity.y < 0)
    {
        cuerpo.velocity = new Vector2(cuerpo.velocity.x, 0);
        jugador.transform.position = new Vector3(jugador.transform.position.x, 0, 0);
        EngineHost.Touch(jugador, suelo, true);
    }
    if (frame % 10 == 0)
    {
        Console.WriteLine($"t {t:F1} s | jugador {Posicion(jugador)} velocidad ({cuerpo.velocity.x:F2}, {cuerpo.velocity.y:F2}) vida {vida.consultarVida()}"
            + $" | cámara {Posicion(camara)} | enemigo {Posicion(enemigo)} | flechas {GameObject.FindGameObjectsWithTag("Flecha").Length}");
    }
}
