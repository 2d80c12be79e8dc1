/*
 * Minimizes a one-variable formula on [a, b] by particle swarm optimization. Particles start at
 * random points with random velocities, and each remembers its own best point. Every move pulls a
 * particle toward both that point and the swarm's best, then clamps the position to the interval.
 * The result is text, not a number, and it varies from run to run because the shared random source
 * is unseeded.
 */
using System;
using NumericalMethods;

namespace Wp7NumericalMethodsLibrary.Optimization
{
    public static class ParticleSwarmOptimization
    {
        /// <summary>
        /// The widely used constriction-type weights for velocity memory, pull toward the
        /// particle's own best, and pull toward the swarm's best.
        /// </summary>
        private const double Inertia = 0.729, Cognitive = 1.49445, Social = 1.49445;

        /// <summary>
        /// The minimum of f on [a, b] found by a swarm of particles over n iterations, as "x = ..; f(x) = ..".
        /// </summary>
        public static string Solve(string fx, double a, double b, int n, int particles)
        {
            var rng = Random.Shared;
            var pos = new double[particles];
            var vel = new double[particles];
            var best = new double[particles];
            var bestValue = new double[particles];
            // Starting at +infinity makes the first evaluated particle the global best. With zero
            // particles, the result reports x = a and f(x) = Infinity.
            double globalBest = a, globalValue = double.PositiveInfinity;
            for (int i = 0; i < particles; i++)
            {
                pos[i] = best[i] = a + (b - a) * rng.NextDouble();
                // Initial velocity is uniform within plus or minus half the interval width.
                vel[i] = (b - a) * (rng.NextDouble() - 0.5);
                bestValue[i] = Helpers.Function(fx, pos[i]);
                if (bestValue[i] < globalValue)
                {
                    globalValue = bestValue[i];
                    globalBest = pos[i];
                }
            }
            for (int it = 0; it < n; it++)
            {
                for (int i = 0; i < particles; i++)
                {
                    // Each pull gets its own fresh random factor in [0, 1).
                    vel[i] = Inertia * vel[i] + Cognitive * rng.NextDouble() * (best[i] - pos[i])
                        + Social * rng.NextDouble() * (globalBest - pos[i]);
                    // Clamping keeps every evaluation inside [a, b], so the best found always lies
                    // in the interval.
                    pos[i] = Math.Clamp(pos[i] + vel[i], a, b);
                    double value = Helpers.Function(fx, pos[i]);
                    if (value < bestValue[i])
                    {
                        bestValue[i] = value;
                        best[i] = pos[i];
                    }
                    if (value < globalValue)
                    {
                        globalValue = value;
                        globalBest = pos[i];
                    }
                }
            }
            // Adding 0.0 turns a rounded -0 into 0, as Helpers.Round does. With n = 0, only the
            // initial random samples count.
            return "x = " + (Math.Round(globalBest, 6) + 0.0) + "; f(x) = " + (Math.Round(globalValue, 6) + 0.0);
        }
    }
}
