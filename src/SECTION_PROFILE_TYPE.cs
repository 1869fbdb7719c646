using System.Xml.Serialization;
using System.Xml.Schema;
using BIMConnect.Section;

/// <summary>
/// Section profile type, with STANDARD_I as the default value 0.
/// </summary>
public enum SECTION_PROFILE_TYPE
{
	STANDARD_I = 0,
	WELDED_I = 1
}
