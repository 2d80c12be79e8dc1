/*
 * Maps a section's position in the section list to the solver class for that kind of problem.
 */
using MathRocks.Models;
using MathRocks.ViewModels;

namespace MathRocks
{
    public class SolverFactory
    {
        public static ISolver Resolve(int sectionIndex, Method method)
        {
            switch (sectionIndex)
            {
                case 0: return new EquationsSolver(method);
                case 1: return new DifferentialEquationSolver(method);
                case 2: return new IntegralsSolver(method);
                case 3: return new LinearSystemsSolver(method);
                case 4: return new DistributionsSolver(method);
                case 5: return new OptimizationSolver(method);
                // Any index outside 0 to 5 gives null, so callers must check the result.
                default: return null;
            }
        }
    }
}
