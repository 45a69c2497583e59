using UnityEngine;

static class Round
{
    // A position to two places, shown plainly when an assertion fails.
    public static (double, double, double) Of(Vector3 v) =>
        (System.Math.Round(v.x, 2), System.Math.Round(v.y, 2), System.Math.Round(v.z, 2));
}
