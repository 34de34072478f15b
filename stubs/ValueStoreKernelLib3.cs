// Stand-in for the outside value store library: the store of one signal's samples.
namespace torneTec.ValueStoreKernelLib3
{
    /// <summary>
    /// Holds the samples of a signal as an object array of boxed doubles, and the store of
    /// their timestamps.
    /// </summary>
    public class ValueStoreClass
    {
        public object Value { get; set; }

        public object TimeAxis { get; set; }
    }
}
