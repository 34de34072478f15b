// Stand-in for the outside instruments COM interface library: the persistence interface
// that DsCVariableInfo implements.
namespace torneTec.Visualization.Instruments.COMInterfaces
{
    using System.Runtime.InteropServices.ComTypes;

    public interface IPersistStream
    {
        void Load(IStream persistStream);

        void Save(IStream persistStream, int clearDirty);
    }
}
