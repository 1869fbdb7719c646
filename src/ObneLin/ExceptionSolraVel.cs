/*
 * Defines an exception that carries an error code and stores named details in its Data dictionary,
 * such as a file name, record, versions, section, catalog, design code or an unparsed number.
 * Static factory methods create an exception for one code and fill the details that code needs.
 * SetExceptionSolraVelRecord can attach or replace the record after the exception exists.
 * CodeToMessage turns the code into a fixed English sentence and appends one "- label : value"
 * segment for each detail present, leaving out missing details. Codes without their own case fall
 * back to the exception's own message plus the inner exception's message.
 */
using System;

namespace ObneLin
{
/////////////////////////////////////////

	// Exception
	class ExceptionSolraVel : Exception
	{
		///////////////////////////////
		// User Data keys
		private enum EXCEPTION_SOLRAVEL_USER_DATA
		{
			/// <summary>
			/// Keys start at 1 and serve only as Data keys; the enum is private, so details reach
			/// an exception through the factory methods and SetExceptionSolraVelRecord.
			/// </summary>
			FILENAME = 1,
			SECTION,
			RECORD,
			READ_VERSION,
			CURRENT_VERSION,
			SECTION_CATALOG,
			DESIGN_CODE,
			NUMBER_VALUE,
		}

		/// <summary>
		/// Fixed at construction; UNKNOWN marks exceptions built from a message or from an inner
		/// exception alone, not from a specific code.
		/// </summary>
		private EXCEPTION_SOLRAVEL m_Code;

		/// <summary>
		/// Used by every factory; the code alone chooses the text in CodeToMessage, so no message
		/// is passed to the base.
		/// </summary>
		public ExceptionSolraVel( EXCEPTION_SOLRAVEL code)
		{
			m_Code = code;
		}

		/// <summary>
		/// Keeps the inner exception; for codes with their own case, the text still comes from
		/// CodeToMessage, and only FILE_RD and FILE_WR append the inner message.
		/// </summary>
		public ExceptionSolraVel( EXCEPTION_SOLRAVEL code, Exception innerException) : 
			base("", innerException)
		{
			m_Code = code;
		}

		/// <summary>
		/// Free-text errors are tagged UNKNOWN, so CodeToMessage prints msg followed by the inner
		/// exception's message.
		/// </summary>
		public ExceptionSolraVel( string msg, Exception innerException) : 
			base( msg, innerException)
		{
			m_Code = EXCEPTION_SOLRAVEL.UNKNOWN;
		}

		public ExceptionSolraVel(Exception innerException) :
			 base("Unkown Error", innerException)
		{
			m_Code = EXCEPTION_SOLRAVEL.UNKNOWN;			
		}

		public EXCEPTION_SOLRAVEL CodeSolraVel { get {return m_Code;} }

		/// <summary>
		/// Starts from a fixed sentence per code and appends segments with no separator before each
		/// dash. For example, FILE_VERSION with current "2.0" and read "1.5" gives "Wrong file
		/// version number!- Current Version : 2.0- Found Version : 1.5". Every detail except the
		/// design code is cast to string, so a detail stored under these keys with another type
		/// would throw InvalidCastException.
		/// </summary>
		public string CodeToMessage()
		{
			string strMessage;

			switch( m_Code)
			{
			// UNKNOWN and the default branch build the same text: Message, then the inner message
			// if one exists.
			case EXCEPTION_SOLRAVEL.UNKNOWN:
				{
					strMessage = this.Message;		
					if( this.InnerException != null)
						strMessage += string.Format("- {0}", InnerException.Message);
				}
				break;
			case EXCEPTION_SOLRAVEL.FILE_NF:
				{
					strMessage = "File not found!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.FILENAME))
						strMessage += string.Format("- File : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.FILENAME]);
				}
				break;
			// The current version is always printed before the found version, whatever order the
			// factory added them in.
			case EXCEPTION_SOLRAVEL.FILE_VERSION:
				{
					strMessage = "Wrong file version number!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION))
						strMessage += string.Format("- Current Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION))
						strMessage += string.Format("- Found Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION]);
				}
				break;
			case EXCEPTION_SOLRAVEL.RECORD_VERSION:
				{
					strMessage = "Wrong record version number!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION))
						strMessage += string.Format("- Current Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION))
						strMessage += string.Format("- Found Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION]);
				}
				break;
			// Same layout as RECORD_VERSION; only the opening sentence differs.
			case EXCEPTION_SOLRAVEL.RECORD_VERSION_NS:
				{
					strMessage = "Wrong record version number that is not supported!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION))
						strMessage += string.Format("- Current Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION))
						strMessage += string.Format("- Found Version : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION]);
				}
				break;
			// The SECTION_NF factory does not set RECORD, so that segment only appears once
			// SetExceptionSolraVelRecord has added it.
			case EXCEPTION_SOLRAVEL.SECTION_NF:
				{
					strMessage = "Section size not found in catalog!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.SECTION))
						strMessage += string.Format("- Section size : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.SECTION]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG))
						strMessage += string.Format("- Section Catalog : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE))
						strMessage += string.Format("- Design code : {0}", (DESIGN_CODE) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE]);
				}
				break;
			// The haunch name is stored under the SECTION key; the catalog segment appears only
			// when the factory was told the haunch came from the database.
			case EXCEPTION_SOLRAVEL.HAUNCH_NF:
				{
					strMessage = "Haunch not found!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.SECTION))
						strMessage += string.Format("- Haunch : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.SECTION]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG))
						strMessage += string.Format("- From Database Catalog : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE))
						strMessage += string.Format("- Design code : {0}", (DESIGN_CODE) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE]);
				}
				break;
			case EXCEPTION_SOLRAVEL.FORMAT_RECORD:
				{
					strMessage = "Wrong record format found in file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
				}
				break;
			// The three numeric format codes differ only in their opening word; their factories
			// set NUMBER_VALUE but not RECORD.
			case EXCEPTION_SOLRAVEL.FORMAT_DOUBLE:
				{
					strMessage = "Wrong double format found in file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE))
						strMessage += string.Format("- Number trying to parse : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE]);
				}
				break;
			case EXCEPTION_SOLRAVEL.FORMAT_INT:
				{
					strMessage = "Wrong int format found in file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE))
						strMessage += string.Format("- Number trying to parse : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE]);
				}
				break;
			case EXCEPTION_SOLRAVEL.FORMAT_LONG:
				{
					strMessage = "Wrong long format found in file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
						strMessage += string.Format("- Record : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE))
						strMessage += string.Format("- Number trying to parse : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE]);
				}
				break;
			// RECORD is optional here and is usually attached later through
			// SetExceptionSolraVelRecord.
			case EXCEPTION_SOLRAVEL.FILE_RD:
				{
					// Read and write failures append the inner exception's message after the
					// record, so the underlying error text is kept in the message.
					strMessage = "Unknow error while reading file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
								strMessage += string.Format("- Record trying to parse : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.InnerException != null)
						strMessage += string.Format("- {0}", InnerException.Message);
				}
				break;
			case EXCEPTION_SOLRAVEL.FILE_WR:
				{
					strMessage = "Unknow error while writing file!";
					if( this.Data.Contains( EXCEPTION_SOLRAVEL_USER_DATA.RECORD))
								strMessage += string.Format("- Record trying to parse : {0}", (string) this.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD]);
					if( this.InnerException != null)
						strMessage += string.Format("- {0}", InnerException.Message);
				}
				break;
			// The last three codes print a fixed sentence and ignore both Data and InnerException.
			case EXCEPTION_SOLRAVEL.EMPTY_FILE_PATH:
				{
					strMessage = "Could not load! Error : Empty file path!";
				}
				break;
			case EXCEPTION_SOLRAVEL.INVALID_FILE:
				{
					strMessage = "Error file format! Not supported!";
				}
				break;
			case EXCEPTION_SOLRAVEL.INVALID_MODEL:
				{
					strMessage = "Could not write file! Error : Invalid model found!";
				}
				break;
			// With the code-only constructor, Message is the framework's default text.
			default:
				{
					strMessage = this.Message;		
					if( this.InnerException != null)
						strMessage += string.Format("- {0}", InnerException.Message);
				}
				break;
			}
			return strMessage;
		}


		///////////////////////////////
		// Static functions to handle specific errors
		public static ExceptionSolraVel ExceptionObneLinNotFound(string filename)
		{
			// Each factory starts from a fresh exception, so Data.Add cannot meet an existing key
			// here.
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FILE_NF);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.FILENAME, filename);
			return e;
		}

		/// <summary>
		/// The record version factories take the found version before the current one; both are
		/// stored as given and printed as strings.
		/// </summary>
		public static ExceptionSolraVel ExceptionSolraVelRecVersion(string record, string version, string currentversion)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.RECORD_VERSION);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.RECORD, record);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION, version);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION, currentversion);
			return e;
		}

		public static ExceptionSolraVel ExceptionSolraVelRecVersionNS(string record, string version, string currentversion)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.RECORD_VERSION_NS);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.RECORD, record);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION, version);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION, currentversion);
			return e;
		}

		public static ExceptionSolraVel ExceptionSolraVelVersion(string version, string currentversion)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FILE_VERSION);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.READ_VERSION, version);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.CURRENT_VERSION, currentversion);
			return e;
		}

		/// <summary>
		/// RECORD is not set here. Callers add it with SetExceptionSolraVelRecord once the record is
		/// known.
		/// </summary>
		public static ExceptionSolraVel ExceptionSolraVelSection(string section, string catalog, DESIGN_CODE designCode)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.SECTION_NF);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.SECTION, section);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG, catalog);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE, designCode);
			return e;
		}

		/// <summary>
		/// The catalog is stored only when fromdb is true; otherwise the argument is ignored and
		/// CodeToMessage leaves out the catalog segment.
		/// </summary>
		public static ExceptionSolraVel ExceptionSolraVelHaunch(string haunch, bool fromdb, string catalog, DESIGN_CODE designCode)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.HAUNCH_NF);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.SECTION, haunch);
			if( fromdb)
				e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.SECTION_CATALOG, catalog);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.DESIGN_CODE, designCode);
			return e;
		}

		public static ExceptionSolraVel ExceptionSolraVelFormatRecord(string record)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FORMAT_RECORD);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.RECORD, record);
			return e;
		}

		/// <summary>
		/// The raw text that failed to parse is kept as a string, so it prints exactly as it was
		/// read.
		/// </summary>
		public static ExceptionSolraVel ExceptionSolraVelFormatDouble(string number)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FORMAT_DOUBLE);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE, number);
			return e;
		}

		public static ExceptionSolraVel ExceptionSolraVelFormatInt(string number)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FORMAT_INT);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE, number);
			return e;
		}
	
		public static ExceptionSolraVel ExceptionSolraVelFormatLong(string number)
		{
			ExceptionSolraVel e = new ExceptionSolraVel( EXCEPTION_SOLRAVEL.FORMAT_LONG);
			e.Data.Add( EXCEPTION_SOLRAVEL_USER_DATA.NUMBER_VALUE, number);
			return e;
		}

		/// <summary>
		/// Uses the indexer rather than Add, so it adds RECORD or overwrites an existing value
		/// without throwing; a null exception is ignored.
		/// </summary>
		public static void SetExceptionSolraVelRecord(ExceptionSolraVel e, string record)
		{
			if( e != null)
				e.Data[EXCEPTION_SOLRAVEL_USER_DATA.RECORD] = record;
		}

        public static void HandleException(Exception e)
        {
            if (e is ExceptionSolraVel)
            {
                ExceptionSolraVel esolravel = e as ExceptionSolraVel;
                if (esolravel.CodeSolraVel == EXCEPTION_SOLRAVEL.UNKNOWN &&
                    e.InnerException is NotImplementedException)
                {
                }
            }
        }
	};
}
