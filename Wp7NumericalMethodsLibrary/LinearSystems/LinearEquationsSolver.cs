/*
 * Solves square linear systems in three ways. Gaussian and GaussJordan copy A and b into an n x (n
 * + 1) augmented matrix via Augment, and call Pivot before eliminating each column. GaussSeidel
 * iterates on A and b directly but only reads them. Only the first n rows and columns of the
 * inputs are used.
 */
using System;

namespace NumericalMethods.LinearSystems
{
    /// <summary>
    /// Solves A x = b for an n x n system; the caller's arrays are left unchanged.
    /// </summary>
    public static class LinearEquationsSolver
    {
        /// <summary>
        /// Caps GaussSeidel sweeps; when the cap is reached, the last iterate is returned even if
        /// it has not met eps.
        /// </summary>
        private const int MaxIterations = 1000;

        /// <summary>
        /// Gaussian elimination with partial pivoting, then back substitution.
        /// </summary>
        public static double[] Gaussian(int n, double[,] A, double[] b)
        {
            double[,] m = Augment(n, A, b);
            for (int k = 0; k < n; k++)
            {
                // Moves the largest-magnitude entry onto the diagonal before dividing by it. If
                // the column is zero at and below k, m[k, k] stays 0 and the divisions give
                // infinity or NaN instead of throwing.
                Pivot(n, m, k);
                for (int i = k + 1; i < n; i++)
                {
                    double factor = m[i, k] / m[k, k];
                    // Columns left of k are already zero below row k, so the loop starts at k. It
                    // runs through column n so the right-hand side is updated too.
                    for (int j = k; j <= n; j++)
                    {
                        m[i, j] -= factor * m[k, j];
                    }
                }
            }
            var x = new double[n];
            // Back substitution from the last row up. For [[2, 1 | 5], [0, 3 | 6]]: x1 = 6 / 3 =
            // 2, then x0 = (5 - 1 * 2) / 2 = 1.5.
            for (int i = n - 1; i >= 0; i--)
            {
                double sum = m[i, n];
                for (int j = i + 1; j < n; j++)
                {
                    sum -= m[i, j] * x[j];
                }
                x[i] = sum / m[i, i];
            }
            return x;
        }

        /// <summary>
        /// Gauss-Jordan elimination: the matrix is reduced to the identity, leaving x in the last column.
        /// </summary>
        public static double[] GaussJordan(int n, double[,] A, double[] b)
        {
            double[,] m = Augment(n, A, b);
            for (int k = 0; k < n; k++)
            {
                Pivot(n, m, k);
                double pivot = m[k, k];
                for (int j = k; j <= n; j++)
                {
                    // Scales the pivot row so m[k, k] becomes 1. Each other row's factor is then
                    // simply its entry in column k, with no division.
                    m[k, j] /= pivot;
                }
                // Eliminates column k above as well as below the pivot. No back substitution is
                // needed afterwards, and column n holds x.
                for (int i = 0; i < n; i++)
                {
                    if (i == k)
                    {
                        continue;
                    }
                    double factor = m[i, k];
                    for (int j = k; j <= n; j++)
                    {
                        m[i, j] -= factor * m[k, j];
                    }
                }
            }
            var x = new double[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = m[i, n];
            }
            return x;
        }

        /// <summary>
        /// Gauss-Seidel iteration from x = 0 until no component moves by more than eps.
        /// </summary>
        public static double[] GaussSeidel(int n, double[,] A, double[] b, double eps)
        {
            var x = new double[n];
            for (int it = 0; it < MaxIterations; it++)
            {
                double change = 0;
                for (int i = 0; i < n; i++)
                {
                    // Uses x[j] values already updated in this sweep for j < i. For 4x + y = 9, x
                    // + 3y = 7, the first sweep gives x = 2.25, then y = (7 - 2.25) / 3 = 1.5833,
                    // heading toward 20/11 and 19/11.
                    double sum = b[i];
                    for (int j = 0; j < n; j++)
                    {
                        if (j != i)
                        {
                            sum -= A[i, j] * x[j];
                        }
                    }
                    double next = sum / A[i, i];
                    // Tracks the largest component move in the sweep; iteration stops once even
                    // that move is below eps.
                    change = Math.Max(change, Math.Abs(next - x[i]));
                    x[i] = next;
                }
                if (change < eps)
                {
                    break;
                }
            }
            return x;
        }

        private static double[,] Augment(int n, double[,] A, double[] b)
        {
            var m = new double[n, n + 1];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    m[i, j] = A[i, j];
                }
                m[i, n] = b[i];
            }
            return m;
        }

        // Swaps into row k the row at or below it with the largest |m[i, k]|.
        private static void Pivot(int n, double[,] m, int k)
        {
            // The comparison is strict, so on ties the upper row is kept. When best stays k, the
            // swap below changes nothing.
            int best = k;
            for (int i = k + 1; i < n; i++)
            {
                if (Math.Abs(m[i, k]) > Math.Abs(m[best, k]))
                {
                    best = i;
                }
            }
            // Swaps whole rows, right-hand side included, so each equation stays intact.
            for (int j = 0; j <= n; j++)
            {
                (m[k, j], m[best, j]) = (m[best, j], m[k, j]);
            }
        }
    }
}
