// Stand-in for the outside layouter library: the clipboard format names of the layout.
namespace torneTec.Visualization.Layouter
{
    public static class ClipboardDataFormats
    {
        /// <summary>
        /// Format of a list of measurement IDs and signal paths, one pair a variable.
        /// </summary>
        public const string VariableDescription = "torneTec.VariableDescription";
    }
}
