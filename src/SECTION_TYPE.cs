using System.Xml.Serialization;
using System.Xml.Schema;
using BIMConnect.Section;

/// <summary>
/// Section type, with STANDARD as the default value 0.
/// </summary>
public enum SECTION_TYPE
{
	STANDARD = 0,
	WELDED = 1
}
