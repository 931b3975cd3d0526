using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Definition of settings that can be used to process the job after the job gets to the queue.
    /// It is later translated to Smart Tasks, ZenmeBex Options, etc.
    /// </summary>
	public class ScanParameter : IBaseEntity
	{
		#region Properties

		/// <summary>
		/// Key is what ScanFlow uses to look up system parameters. System marks them as hidden from
		/// user-facing lists.
		/// </summary>
		public Int64 Id { get; set; }
	    public String Title { get; set; }
	    public String Key { get; set; }
	    public ScanParameterType Type { get; set; }
	    public String DefaultValue { get; set; }
	    public Boolean Required { get; set; }
	    public String Configuration { get; set; }
        public Boolean System { get; set; }
		#endregion

	    public bool IsList()
        {
            // External lists count as lists, so IsList is true whenever IsExternalList is.
            return Type == ScanParameterType.List || IsExternalList();
        }

	    public bool IsExternalList()
	    {
            return Type == ScanParameterType.JsonList || Type == ScanParameterType.CsvList
                || Type == ScanParameterType.XmlList || Type == ScanParameterType.SharepointList;
	    }
        #region Constructors
        public ScanParameter()
		{ }
		#endregion
	}
}
