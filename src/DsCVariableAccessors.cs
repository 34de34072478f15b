namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Cache of accessors kept in insertion order with linear lookup. An entry matches only when
    /// unique name, variable path and variable name are all equal, using ordinal string equality.
    /// </summary>
    public class DsCVariableAccessors : IVaVariableAccessors
    {
        /// <summary>
        /// List of instances for DSCVariableAccessor
        /// </summary>
        private List<DsCVariableAccessor> m_variableAccessors;

        /// <summary>
        /// Constructor of class
        /// </summary>
        public DsCVariableAccessors()
        {
            this.m_variableAccessors = new List<DsCVariableAccessor>();
        }

        /// <summary>
        /// Add to instance list
        /// </summary>
        /// <param name="varAccessor">instance of the DSCVariableAccessor class</param>
        public void Add(DsCVariableAccessor varAccessor)
        {
            this.m_variableAccessors.Add(varAccessor);
        }

        /// <summary>
        /// Check if VariableInfo is contained
        /// </summary>
        /// <param name="variableInfo">variableInfo of instance of DSCVariableAccessor</param>
        /// <param name="accessor">instance of DSCVariableAccessor</param>
        /// <returns>true if contained, false if not</returns>
        public bool Contains(IVaVariableInfo variableInfo, out DsCVariableAccessor accessor)
        {
            bool contains = false;
            
            // A null variableInfo gives -1, so Contains returns false with a null accessor.
            int index = this.GetAccessorIndex(variableInfo);
            if (index >= 0)
            {
                contains = true;
                accessor = this.m_variableAccessors[index];
            }
            else
            {
                accessor = null;
            }

            return contains;
        }

        /// <summary>
        /// Remove item with specific variableInfo
        /// </summary>
        /// <param name="variableInfo">variableInfo of DSCVariableAccessor instance</param>
        /// <returns>true if removed, false if not</returns>
        public bool Remove(IVaVariableInfo variableInfo)
        {
            bool removed = false;
            int index = this.GetAccessorIndex(variableInfo);
            if (index >= 0)
            {
                removed = true;
                this.m_variableAccessors.RemoveAt(index);
            }
            return removed;
        }

        /// <summary>
        /// Get the index in List of a specific variableInfo, -1 if not found
        /// </summary>
        /// <param name="variableInfo">the variableInfo of the DSCVariableAccessor instance</param>
        /// <returns>index in list of specific variableInfo, -1 if not found</returns>
        private int GetAccessorIndex(IVaVariableInfo variableInfo)
        {
            int index = -1;
            if (variableInfo != null)
            {
                for (int i = 0; i < this.m_variableAccessors.Count; i++)
                {
                    string uniqueName = this.m_variableAccessors[i].VariableInfo.UniqueName;
                    string path = this.m_variableAccessors[i].VariableInfo.VariablePath;
                    string name = this.m_variableAccessors[i].VariableInfo.VariableName;
                    if (uniqueName == variableInfo.UniqueName &&
                        path == variableInfo.VariablePath &&
                        name == variableInfo.VariableName)
                    {
                        index = i;
                        // Stops at the first match, so if duplicates exist the earliest added one
                        // wins.
                        break;
                    }
                }
            }
            return index;
        }

        #region IVaVariableAccessors implementation

        /// <summary>
        /// Number of items within instance list
        /// </summary>
        public int Count
        {
            get
            {
                return this.m_variableAccessors.Count;
            }
        }

        /// <summary>
        /// Get enumerator to iterate over the list
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return this.m_variableAccessors.GetEnumerator();
        }

        /// <summary>
        /// Get a specific instance of DSCVariableAccessor by identifier
        /// </summary>
        /// <param name="Index">identifier</param>
        /// <returns>instance of DSCVariableAccessor</returns>
        public IVaVariableAccessor Item(object Index)
        {
            if (Index != null)
            {
                for (int i = 0; i < this.m_variableAccessors.Count; i++)
                {
                    if (string.Compare(this.m_variableAccessors[i].VariableInfo.UniqueName, (string)Index) == 0)
                    {
                        return this.m_variableAccessors[i];
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
