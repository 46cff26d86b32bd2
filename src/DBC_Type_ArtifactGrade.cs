/*
 * Maps rows of the Type_ArtifactGrade table, with an ID, Name and Name_Ref column, onto objects of
 * this class. Static queries forward to DesignTableLoader.Instance, and only GetById keeps
 * results, in the static DBCTable cache.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Type_ArtifactGrade")]
public class DBC_Type_ArtifactGrade
{
	static Dictionary<int, DBC_Type_ArtifactGrade> DBCTable = new Dictionary<int, DBC_Type_ArtifactGrade>();
	[PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }

	#region Public Static Method
	public static DBC_Type_ArtifactGrade GetById(object id)
	{
		DBC_Type_ArtifactGrade target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		// The loader is handed the caller's original id object; its result, including null, is
		// then cached under the converted key.
		target = DesignTableLoader.Instance.GetById<DBC_Type_ArtifactGrade> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Type_ArtifactGrade First(Expression<System.Func<DBC_Type_ArtifactGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_ArtifactGrade>(predicate);
	}

	public static List<DBC_Type_ArtifactGrade> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_ArtifactGrade>();
	}

	public static List<DBC_Type_ArtifactGrade> Select(Expression<System.Func<DBC_Type_ArtifactGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_ArtifactGrade>(predicate);
	}
	/// <summary>
	/// Goes to the loader on each call; cached entries are neither counted nor consulted.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_ArtifactGrade>();
	}

	public static long RawCount(Expression<System.Func<DBC_Type_ArtifactGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_ArtifactGrade>(predicate);
	}
	#endregion

}
