/*
 * Plain data holder for a walker's name, hit points, damage, hit-point decrease value, speed,
 * description and gp. One of two constructors sets the values, and read-write properties with a w
 * prefix expose them; the class has no behaviour of its own.
 */
using UnityEngine;

public class BasicWalker
{


    private string Wname;

    private int Whp;

    private int Wdamage;

    private int WhpDecreaseValue;

    private float Wspeed;

    private string Wdescription;

    private int Wgp;

    public BasicWalker(string Iname, int Ihp, int Idamage, int Ihdv, float Ispeed, string Idescription, int Igp)
    {
        this.Wname = Iname;
        this.Whp = Ihp;
        this.Wdamage = Idamage;
        this.WhpDecreaseValue = Ihdv;
        this.Wspeed = Ispeed;
        this.Wdescription = Idescription;
        this.Wgp = Igp;
    }

    /// <summary>
    /// Shorter constructor for callers without speed or description. Wspeed stays at 0 and
    /// Wdescription at null, the C# defaults, so readers of wWspeed or wWdescription must handle
    /// those values.
    /// </summary>
    public BasicWalker(string Iname, int Ihp, int Idamage, int Ihdv, int Igp)
    {
        this.Wname = Iname;
        this.Whp = Ihp;
        this.Wdamage = Idamage;
        this.WhpDecreaseValue = Ihdv;
        this.Wgp = Igp;
    }

    public string wWname
    {
        get { return this.Wname; }
        set { this.Wname = value; }
    }
    public int wWhp
    {
        get { return this.Whp; }
        set { this.Whp = value; }
    }
    public int wWdamage
    {
        get { return this.Wdamage; }
        set { this.Wdamage = value; }
    }

    public int wWhpDecreaseValue
    {
        get { return this.WhpDecreaseValue; }
        set { this.WhpDecreaseValue = value; }
    }
    public float wWspeed
    {
        get { return this.Wspeed; }
        set { this.Wspeed = value; }
    }
    public string wWdescription
    {
        get { return this.Wdescription; }
        set { this.Wdescription = value; }
    }
    public int wWgp
    {
        get { return this.Wgp; }
        set { this.Wgp = value; }
    }
}
