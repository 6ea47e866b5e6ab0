/*
 * Maps one Bmob table record onto three properties: readFields reads the "Assetbundle",
 * "CourseName" and "Version" columns after the base fields, and write puts the same keys back
 * after the base write, so both key lists must match.
 */
using UnityEngine;
using cn.bmob.io;
using System;

public class BmobFileData : BmobTable {

    public BmobFile Assetbundle
    {
        get;
        set;
    }

    public string CourseName
    {
        get;
        set;
    }
    public String versionNumber
    {
        get;
        set;
    }

    public override void readFields(BmobInput input) {
        base.readFields(input);

        this.Assetbundle= input.Get<BmobFile>("Assetbundle");
        this.CourseName = input.getString("CourseName");
        // The versionNumber property is stored under the key "Version", not under its own name.
        this.versionNumber = input.getString("Version");
    }

    public override void write(BmobOutput output, bool all)
    {
        base.write(output, all);
        output.Put("Assetbundle", this.Assetbundle);
        output.Put("CourseName", this.CourseName);
        output.Put("Version", this.versionNumber);
    }

}
