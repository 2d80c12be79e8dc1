/*
 * Reads sectionIndex and methodIndex from a page's query string and looks up the matching section
 * in the shared view model.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using MathRocks.ViewModels;
using MathRocks.Models;

namespace MathRocks
{
    public class Parser
    {
        public int SectionIndex { get; set; }

        public int MethodIndex { get; set; }

        public Section Category { get; set; }

        public Parser(IDictionary<string, string> query)
        {
            string sectionIdx, methodIdx;

            // Both keys must be present, or the indexes stay 0 and Category stays null; a
            // non-numeric value throws in int.Parse.
            if (query.TryGetValue("sectionIndex", out sectionIdx) && query.TryGetValue("methodIndex", out methodIdx))
            {
                SectionIndex = int.Parse(sectionIdx);

                MethodIndex = int.Parse(methodIdx);

                Category = (App.ViewModel.Items)[SectionIndex];
            }
        }
    }
}
