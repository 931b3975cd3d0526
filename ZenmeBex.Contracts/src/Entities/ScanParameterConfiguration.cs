/*
 * Links a scan parameter to a flow, with the flow's own default value, editability and position.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
    public class ScanParameterConfiguration: IBaseEntity
    {
        #region Properties

        public Int64 Id { get; set; }
        public virtual ScanFlow Flow { get; set; }
        public virtual ScanParameter Parameter { get; set; }
	    public String DefaultValue { get; set; }
        public Boolean Editable { get; set; }
        /// <summary>
        /// Position that ScanFlow.Parameters sorts by.
        /// </summary>
        public int Order { get; set; }

        #endregion

        #region Aliases

        /// <summary>
        /// Name and IsLogin are alternate names for DefaultValue and Editable; they share the same
        /// storage, so setting one changes the other.
        /// </summary>
        public string Name
        {
            get { return DefaultValue; }
            set { DefaultValue = value; }
        }

        public virtual bool IsLogin
        {
            get { return Editable; }
            set { Editable = value; }
        }

        #endregion

        public ScanParameterConfiguration()
        {

        }
    }
}
