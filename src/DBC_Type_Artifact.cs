/*
 * Maps rows of the Type_Artifact table, with an ID, Name and Name_Ref column, onto objects of this
 * class. Static lookups forward to DesignTableLoader.Instance, and only GetById caches its results
 * in DBCTable.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Type_Artifact")]
public class DBC_Type_Artifact
{
	static Dictionary<int, DBC_Type_Artifact> DBCTable = new Dictionary<int, DBC_Type_Artifact>();
	[PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }

	#region Public Static Method
	public static DBC_Type_Artifact GetById(object id)
	{
		DBC_Type_Artifact target = null;
		// For example, GetById((byte)3) and GetById(3) both become key 3 and share one cache
		// entry.
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Type_Artifact> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Type_Artifact First(Expression<System.Func<DBC_Type_Artifact, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_Artifact>(predicate);
	}

	public static List<DBC_Type_Artifact> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Artifact>();
	}

	public static List<DBC_Type_Artifact> Select(Expression<System.Func<DBC_Type_Artifact, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Artifact>(predicate);
	}
	/// <summary>
	/// Counts through the loader, so the result does not depend on DBCTable.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Artifact>();
	}

	public static long RawCount(Expression<System.Func<DBC_Type_Artifact, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Artifact>(predicate);
	}
	#endregion

}
