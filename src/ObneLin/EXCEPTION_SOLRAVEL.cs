/*
 * Internal error codes for file, version, lookup and number-format failures; UNKNOWN is zero and
 * thus the default.
 */
namespace ObneLin
{
	internal enum EXCEPTION_SOLRAVEL
	{
		UNKNOWN = 0,
		FILE_NF = 1,
		FILE_VERSION = 2,
		RECORD_VERSION = 3,
		RECORD_VERSION_NS = 4,
		FILE_RD = 5,
		FILE_WR = 6,
		SECTION_NF = 7,
		HAUNCH_NF = 8,
		FORMAT_RECORD = 9,
		FORMAT_DOUBLE = 10,
		FORMAT_INT = 11,
		FORMAT_LONG = 12,
		EMPTY_FILE_PATH = 13,
		INVALID_FILE = 14,
		INVALID_MODEL = 15
	}
}
