// Stand-in for the outside common data types library: only the types that DSVarAccess uses.
namespace torneTec.Common.DataTypes
{
    using System.Collections.Generic;

    public enum BaseType
    {
        BaseTypeDouble
    }

    public interface ILongs
    {
    }

    public interface IUnknowns
    {
    }

    /// <summary>
    /// A collection of strings.
    /// </summary>
    public interface IStrings
    {
        int Count { get; }
    }

    /// <summary>
    /// A string collection, empty when created.
    /// </summary>
    public class StringsClass : List<string>, IStrings
    {
    }
}
