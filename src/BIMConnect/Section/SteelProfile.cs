/*
 * Models steel section profiles as a serializable class hierarchy: a base holding a name, a
 * profile type and an optional list of dimensions, a rolled subclass adding a catalog, and two
 * I-shape subclasses that hold their own dimensions. Persistence runs through ISerializable. Each
 * level's GetObjectData first calls its base and then adds its own keys. Each deserializing
 * constructor chains to its base constructor, so the base keys are read before the subclass keys.
 * Clone reuses this chain through BinaryFormatter, so a copy carries exactly what the chain
 * writes. Width and height come from virtual getters that only the I-shape classes implement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BIMConnect.Section {

/// <summary>
/// Base for all section profiles. Only m_name, m_type and m_values are written by the versioned
/// ISerializable code, so subclasses must persist their own fields.
/// </summary>
[Serializable]
public class SteelProfile : ISerializable
{
	protected string m_name;
	
	public Hashtable HashTable;

	private SECTION_PROFILE_TYPE      m_type;
	public SECTION_PROFILE_TYPE Type
	{ 
		get {return m_type;}
		set {m_type = value;}
	}

	/// <summary>
	/// Both getters throw unless a subclass overrides them; the two I-shape classes return their
	/// stored width and height.
	/// </summary>
	public virtual double GetProfileWidth(){throw new Exception("GetProfileWidth not implemented");}
	public virtual double GetProfileHeight(){throw new Exception("GetProfileHeight not implemented");}

	/// <summary>
	/// The Name setter routes through this virtual hook so a subclass can react to a rename; the
	/// constructor assigns m_name directly and bypasses it.
	/// </summary>
	protected virtual void UpdateSteelProfile(string name)
	{
			this.m_name = name;
	}

	public string Name
	{
			 get { return m_name; }
			 set { UpdateSteelProfile(value); }
	}
	
	public SteelProfile(string name, SECTION_PROFILE_TYPE type)
	{
		this.m_name = name;
		this.m_type = type;
	}

	/// <summary>
	/// A profile built in code: name, type and Values are set afterwards.
	/// </summary>
	public SteelProfile()
	{
	}

	/// <summary>
	/// Dimensions of a profile built in code; an I shape holds h, w, tw, tf, r in that order.
	/// </summary>
	private List<double> m_values;
	/// <summary>
	/// The setter stores the caller's list reference without copying it, so later changes to that
	/// list show here; Depth reads index 0 and throws when the list is null or empty.
	/// </summary>
	public List<double> Values
	{
		get {return m_values;}
		set {m_values = value;}
	}

	/// <summary>
	/// The first value, the depth h of an I shape.
	/// </summary>
	public double Depth { get {return m_values[0];} }

		public override string ToString()
	{
		return m_name;
	}
	

	// ISerializable -------------------------------------
	protected SteelProfile( SerializationInfo info,StreamingContext context) :
		base()
	{
		// The string comparison gates the version: a value ordered above "1.0" throws, "1.0" reads
		// the three base fields, and a value ordered below "1.0" leaves them at their defaults.
		string version = info.GetString( "SteelProfileVersion");
		if( version.CompareTo("1.0")>0)
			throw new Exception("Invalid SteelProfile File Version!");
		if( version.CompareTo("1.0")>=0) {
			m_name = info.GetString( "Name");
			m_type = (SECTION_PROFILE_TYPE) info.GetValue( "m_type", typeof(SECTION_PROFILE_TYPE));
			m_values = (List<double>) info.GetValue( "Values", typeof(List<double>));
		}
	}

	/// <summary>
	/// These key names must match the ones the protected constructor reads; subclasses call this
	/// first and then append their own keys.
	/// </summary>
	public virtual void GetObjectData( SerializationInfo info, StreamingContext context) {
		info.AddValue( "SteelProfileVersion", "1.0");
		info.AddValue( "Name", m_name);
		info.AddValue( "m_type", m_type);
		info.AddValue( "Values", m_values);
	}

	/// <summary>
	/// Makes a deep copy by round-tripping this object through an in-memory BinaryFormatter stream;
	/// the result has the most-derived type, but fields the GetObjectData chain does not write,
	/// such as HashTable, come back unset.
	/// </summary>
	public object Clone() {
		MemoryStream stream = new MemoryStream();
		BinaryFormatter formatter = new BinaryFormatter();
		formatter.Serialize(stream, this);
		// The stream must be rewound before Deserialize, or reading would start at the end of the
		// written data.
		stream.Seek(0, SeekOrigin.Begin);
		return formatter.Deserialize(stream);
	}

} // SteelProfile

////////////////////////////////////////////////////////////////////////////
// Profil laminé
[Serializable]
public class SteelProfileRolled : SteelProfile, ISerializable
{
	protected string m_catalog;
	public string Catalog { get { return m_catalog; } set { m_catalog = value; } }

	/// <summary>
	/// Every rolled profile starts as STANDARD_I; the Type setter can change it afterwards.
	/// </summary>
	public SteelProfileRolled(string catalog, string name) : base(name, SECTION_PROFILE_TYPE.STANDARD_I)
	{
		m_catalog = catalog;
	}

	// ISerializable -------------------------------------
	protected SteelProfileRolled( SerializationInfo info, StreamingContext context) :
			base( info, context)
	{
		// Runs after the base constructor has read the base keys, and applies the same version
		// rule to this level's own version key.
		string v = info.GetString( "SteelProfileRolledVersion");
		if( v.CompareTo("1.0")>0)
			throw new Exception("Invalid SteelProfileRolled File Version!");
		if( v.CompareTo("1.0")>=0) {
			m_catalog = info.GetString( "Catalog");
		}
	}

	/// <summary>
	/// Writes the base keys, then this level's version and catalog; the I-shape classes override
	/// this and append their dimensions after it.
	/// </summary>
	public new virtual void GetObjectData( SerializationInfo info,
			StreamingContext context) {
		base.GetObjectData( info, context);
		info.AddValue( "SteelProfileRolledVersion", "1.0");
		info.AddValue( "Catalog", m_catalog);
	}
}; // SteelProfileRolled

////////////////////////////////////////////////////////////////////////////
// Profil en I laminé AISC
[Serializable]
public class SteelProfileIRolled_AISC : SteelProfileRolled, IProfileAISC, IRolledProfile
{
	public override double GetProfileWidth() {return Width;}
        public override double GetProfileHeight() { return Height;}

        public double G
        {
            get { return g; }
        }
        public double Kdesc
        {
            get { return kdesc; }
        }
        public double K1
        {
            get { return k1; }
        }

        private int team;					// Team (STD, S, W, MC, C, L, 2L)
	private double h;					// Height
	private double b;					// Width
	private double t;					// Flange thickness
	private double s;					// Web thickness
	private double r;					// Radius
        private double g;					// Gage
        private double kdesc;					// k distance used in RPTKdesc
        private double k1;					// k1 distance used in RPTKdesc

	/// <summary>
	/// H, B, T, S and R fill height, width, flange thickness, web thickness and radius in that
	/// order, so T is the flange and S the web; these fields are separate from the base Values
	/// list.
	/// </summary>
	public SteelProfileIRolled_AISC(string catalog, int tm, string name, 
		double H, double B, double T, double S, double R, double gage, double kdesc, double k1) :
		base(catalog, name)
	{
		team	= tm;
		h	= H;
		b	= B;
		t	= T;
		s	= S;
		r	= R;
                 g = gage;
                 this.kdesc = kdesc;
                 this.k1 = k1;
	}

	public double Height	{get {return h;}}
	public double Width	{get {return b;}}
	public double WebThickness		{get {return s;}}
	public double FlangeThickness	{get {return t;}}
	public double Radius	{get {return r;}}
	public int Team	{get {return team;}}

	// ISerializable -------------------------------------
	protected SteelProfileIRolled_AISC( SerializationInfo info, StreamingContext context) :
			base( info, context)
	{
		// This level writes no version key, so its keys are read unconditionally; a stream that
		// lacks any of them makes the SerializationInfo getter throw.
		team = info.GetInt32( "Team");
		h = info.GetDouble( "Height");
		b = info.GetDouble( "Width");
		t = info.GetDouble( "FlangeThickness");
		s = info.GetDouble( "WebThickness");
		r = info.GetDouble( "Radius");
		g = info.GetDouble( "G");
		kdesc = info.GetDouble( "Kdesc");
		k1 = info.GetDouble( "K1");
	}

	/// <summary>
	/// Must write the same key names the constructor above reads, and writes them after the
	/// rolled-level keys.
	/// </summary>
	public override void GetObjectData( SerializationInfo info, StreamingContext context) {
		base.GetObjectData( info, context);
		info.AddValue( "Team", team);
		info.AddValue( "Height", h);
		info.AddValue( "Width", b);
		info.AddValue( "FlangeThickness", t);
		info.AddValue( "WebThickness", s);
		info.AddValue( "Radius", r);
		info.AddValue( "G", g);
		info.AddValue( "Kdesc", kdesc);
		info.AddValue( "K1", k1);
	}
};//SteelProfileIRolled

////////////////////////////////////////////////////////////////////////////
// Profil en I laminé EC3
[Serializable]
public class SteelProfileIRolled_EC3 : SteelProfileRolled, IRolledProfile
{
	public override double GetProfileWidth() {return Width;}
    public override double GetProfileHeight() { return Height;}

	private double h;					// Height
	private double b;					// Width
	private double t;					// Flange thickness
	private double s;					// Web thickness
	private double r;					// Radius

	/// <summary>
	/// Same dimension order as the AISC constructor, without team, gage and the two k distances.
	/// </summary>
	public SteelProfileIRolled_EC3(string catalog, string name, double H, double B, double T, double S, double R) :
		base(catalog, name)
	{
		h	= H;
		b	= B;
		t	= T;
		s	= S;
		r	= R;
	}

	public double Height	{get {return h;}}
	public double Width	{get {return b;}}
	public double WebThickness		{get {return s;}}
	public double FlangeThickness	{get {return t;}}
	public double Radius	{get {return r;}}

	// ISerializable -------------------------------------
	protected SteelProfileIRolled_EC3( SerializationInfo info, StreamingContext context) :
			base( info, context)
	{
		// As at the AISC level, these keys have no version key of their own and must match the
		// names written in GetObjectData below.
		h = info.GetDouble( "Height");
		b = info.GetDouble( "Width");
		t = info.GetDouble( "FlangeThickness");
		s = info.GetDouble( "WebThickness");
		r = info.GetDouble( "Radius");
	}

	public override void GetObjectData( SerializationInfo info, StreamingContext context) {
		base.GetObjectData( info, context);
		info.AddValue( "Height", h);
		info.AddValue( "Width", b);
		info.AddValue( "FlangeThickness", t);
		info.AddValue( "WebThickness", s);
		info.AddValue( "Radius", r);
	}
};//SteelProfileIRolled
}
