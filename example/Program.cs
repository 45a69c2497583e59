// Plays the game's scene on the engine stand-in, as the engine's player would: reads the keys held and
// for how long, one line at a time (e.g. "W+RightArrow 1.5", "- 10"), runs the frames and prints, once
// a game second and at the end, what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var (player, camera, clock, people) = GameScene.Build();
int frame = 0, framesPerSecond = (int)Math.Round(1 / Time.deltaTime);

void Print()
{
    var targets = Host.All<Target>();
    Vector3 p = player.transform.position, c = camera.transform.position;
    Console.WriteLine($"clock={clock.text} people={people.text} player=({p.x:0.0}, {p.y:0.0}) camera=({c.x:0.0}, {c.y:0.0}, {c.z:0.00}) "
        + $"waiting={targets.Count(t => t.Status == STATUS.WAITING)} following={targets.Count(t => t.Status == STATUS.FOLLOWING)} "
        + $"hat={targets.Count(t => t.Status == STATUS.HAT)} hatguys={Host.All<HatGuy>().Count} dogs={Host.All<Dog>().Count} "
        + $"lasers={Host.All<Laser>().Count} explosions={Host.All<Explosion>().Count} powerups={Host.All<PowerUp>().Count}");
}

string input;
while ((input = Console.ReadLine()) != null)
{
    string[] parts = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length < 2)
        continue;
    Host.Hold(parts[0] == "-" ? new KeyCode[0] : parts[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray());
    for (int i = (int)Math.Round(float.Parse(parts[1]) * framesPerSecond); i > 0; i--)
    {
        Host.Frame();
        if (++frame % framesPerSecond == 0)
            Print();
    }
}
Print();
