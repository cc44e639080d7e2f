/*
 * Pairs an index fixed at construction with a label that can change; DisplayName always returns
 * the current Label.
 */
using System;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cIndexedItemModel
    {
        public cIndexedItemModel(int piIndex, string ptLabel)
        {
            Label = ptLabel;
            Index = piIndex;
        }

        public int Index { get; private set; }

        public string Label { get; set; }

        public string DisplayName => Label;
    }
}
