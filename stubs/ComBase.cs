// Stand-in for the outside component base library: the interface of a component that a host loads.
namespace torneTec.Common.ComBase
{
    public interface IClientComponent
    {
    }
}
