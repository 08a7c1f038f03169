/*
 * Loads the equipment table from a fixed resource. Its CSV headers must match SoubiMaster property
 * names.
 */
using UnityEngine.UI;
using UnityEngine;

public class SoubiMasterTable : MasterTableBase<SoubiMaster> {

	static readonly string FilePath = "Table/tap - soubi_table";

	public void Load() {
		Load(FilePath);
	}
}
