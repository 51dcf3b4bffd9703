/*
 * Hooks a plugin receives around adding a row to a named table, with the row given as column-value
 * pairs and a shared RowContext, including when the row repeats.
 */
using System.Collections.Generic;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.DataStore
{
	/// <summary>
	/// Description of IDbProviderPlugin.
	/// </summary>
	public interface IDbProviderPlugin
	{
		DatabaseProvider Provider{get;set;}
		void BeforeAddRow(string table,Dictionary<string,string> row,RowContext context);
		void OnRepeat(string table,Dictionary<string,string> row,RowContext context);
		void AfterAddRow(string table,Dictionary<string,string> row,RowContext context);
	}
}
