/*
 * Parses a daily bonus response. Start-element attributes give the earned day, the cred and
 * gold-note totals, and the per-day amounts for day1 to day5. Element contents give the earned
 * cred and gold notes, the success result and the updated flag. Problems are reported through
 * SetError as logical-response errors. The earned and total amounts start at -1, so -1 means the
 * value was never parsed.
 */
using UnityEngine;

public class DailyBonusRequest : TWMonoXmlServiceRequest {

	#region MEMBERS
	/// <summary>
	/// Sizes both per-day arrays, which hold days 1 to 5 at indexes 0 to 4.
	/// </summary>
	private static int TOTAL_DAYS				= 5;
	
	private static string ELEM_SUCCESS 			= "success";
	private static string ELEM_CRED				= "cred";
	private static string ELEM_GOLD_NOTES		= "gold_notes";
	
	private static string ELEM_EARNED			= "earned";
	
	private static string ELEM_DAY_1			= "day1";
	private static string ELEM_DAY_2			= "day2";
	private static string ELEM_DAY_3			= "day3";
	private static string ELEM_DAY_4			= "day4";
	private static string ELEM_DAY_5			= "day5";
	
	private static string ELEM_UPDATED			= "updated";
	
	private static string ATTR_TOTAL			= "total";
	private static string ATTR_CRED				= "cred";
	private static string ATTR_GOLD_NOTES 		= "gold_notes";
	private static string ATTR_DAY				= "day";
	#endregion
	
	#region PROPERTIES
	public bool Updated {
		get; 
		set;
	}
	
	public int DayEarned {
		get;
		set;
	}
    
    public int GoldNotesEarned {
        get;
        set;
    }
    
    public int CredEarned {
        get;
        set;
    }
    
    public int GoldNotesTotal {
        get;
        set;
    }
    
    public int CredTotal {
        get;
        set;
    }
    
    private int[] m_GoldNotesPerDay = new int[TOTAL_DAYS];
    /// <summary>
    /// Returns the array itself, so any changes a caller makes are seen by the request.
    /// </summary>
    public int[] GetGoldNotesForDays() {
    	return m_GoldNotesPerDay;
    }
    /// <summary>
    /// Out-of-range indexes are clamped rather than rejected: 7 writes index 4 and -1 writes index
    /// 0.
    /// </summary>
    private void SetGoldNotesForDay(int day, int goldnotes) {
    	if(day < 0) {
    		day = 0;
    	}
    	if(day > m_GoldNotesPerDay.Length-1) {
    		day = m_GoldNotesPerDay.Length-1;
    	}
    	m_GoldNotesPerDay[day] = goldnotes;
    }
    
    
    private int[] m_CredPerDay = new int[TOTAL_DAYS];
    public int[] GetCredForDays() {
    	return m_CredPerDay;
    }
    private void SetCredForDay(int day, int cred) {
    	if(day < 0) {
    		day = 0;
    	}
    	if(day > m_CredPerDay.Length-1) {
    		day = m_CredPerDay.Length-1;
    	}
    	m_CredPerDay[day] = cred;
    }
    #endregion
	
	#region CONSTRUCTOR
	public DailyBonusRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		GoldNotesEarned = -1;
		CredEarned = -1;
		GoldNotesTotal = -1;
		CredTotal = -1;
		Updated = false;
	}
	#endregion
	
	#region PROTECTED_FUNCTION
	protected override void ReqOnStartElement(string name, Mono.Xml.SmallXmlParser.IAttrList attrs) {
		base.ReqOnStartElement(name, attrs);
		
		if(name == ELEM_EARNED) {
			int dayEarned = 0;
			// A value that does not parse leaves DayEarned as it was; it starts at 0, not -1.
			if(int.TryParse(attrs.GetValue(ATTR_DAY), out dayEarned)) {
				DayEarned = dayEarned;
			}
		}
		
		// The cred and gold_notes elements carry the total as a "total" attribute here and the
		// earned amount as content, which is read at the closing element.
		if(name == ELEM_CRED) {
			int value = 0;
			if(int.TryParse(attrs.GetValue(ATTR_TOTAL), out value)) {
				CredTotal = value;
			}
		}


        if (name == ELEM_GOLD_NOTES)
		{
            int value = 0;
            if (int.TryParse(attrs.GetValue(ATTR_TOTAL), out value))
            {
                GoldNotesTotal = value;
            }
		}

		// Each dayN element carries both amounts as attributes and maps to index N-1. An
		// unparsable attribute leaves that slot as it was.
		if(name == ELEM_DAY_1) {
			int cred = 0;
			if(int.TryParse(attrs.GetValue(ATTR_CRED), out cred)) {
				SetCredForDay(0, cred);
			}

            int goldnotes = 0;
            if (int.TryParse(attrs.GetValue(ATTR_GOLD_NOTES), out goldnotes))
            {
                SetGoldNotesForDay(0, goldnotes);
            }
		}
		if(name == ELEM_DAY_2) {
			int cred = 0;
			if(int.TryParse(attrs.GetValue(ATTR_CRED), out cred)) {
				SetCredForDay(1, cred);
			}

            int goldnotes = 0;
            if (int.TryParse(attrs.GetValue(ATTR_GOLD_NOTES), out goldnotes))
            {
                SetGoldNotesForDay(1, goldnotes);
            }
		}
		
		if(name == ELEM_DAY_3) {
			int cred = 0;
			if(int.TryParse(attrs.GetValue(ATTR_CRED), out cred)) {
				SetCredForDay(2, cred);
			}

            int goldnotes = 0;
            if (int.TryParse(attrs.GetValue(ATTR_GOLD_NOTES), out goldnotes))
            {
                SetGoldNotesForDay(2, goldnotes);
            }
		}
		if(name == ELEM_DAY_4) {
			int cred = 0;
			if(int.TryParse(attrs.GetValue(ATTR_CRED), out cred)) {
				SetCredForDay(3, cred);
			}

            int goldnotes = 0;
            if (int.TryParse(attrs.GetValue(ATTR_GOLD_NOTES), out goldnotes))
            {
                SetGoldNotesForDay(3, goldnotes);
            }
		}
		
		if(name == ELEM_DAY_5) {
			int cred = 0;
			if(int.TryParse(attrs.GetValue(ATTR_CRED), out cred)) {
				SetCredForDay(4, cred);
			}

            int goldnotes = 0;
            if (int.TryParse(attrs.GetValue(ATTR_GOLD_NOTES), out goldnotes))
            {
                SetGoldNotesForDay(4, goldnotes);
            }
		}
	}
	
	protected override void ReqOnEndElement(string name) {
		
		base.ReqOnEndElement(name);
		
		if (name == ELEM_SUCCESS) {
			
			bool   success   = false;
			int    errorType = 0;
			string content   = GetElementContent();

			// "true" means success. "false" fails both parses, so errorType becomes 1. Numeric
			// text is read as an error code: "0" passes and "3" is an error.
			if (bool.TryParse(content, out success) && success) {
				errorType = 0;
			} else if (!int.TryParse(content, out errorType)) {
				errorType = 1;
			}
			
			if(errorType != 0) {
				// The raw element content becomes the error message.
				SetError(content, ErrorType.LogicalResponse);
			}
			
		}
		
		if(name == ELEM_CRED) {
			string content = GetElementContent();
			int value = 0;
			if(int.TryParse(content, out value)) {
				CredEarned = value;
			}	
		}
		
		if(name == ELEM_GOLD_NOTES) {
            string content = GetElementContent();
            int value = 0;
            if (int.TryParse(content, out value))
            {
                GoldNotesEarned = value;
            }	
		}

		// Anything other than boolean text, including empty content, is reported as an error and
		// leaves Updated as it was.
		if(name == ELEM_UPDATED) {
			string content = GetElementContent();
			bool value = true;
			if(bool.TryParse(content, out value)) {
				Updated = value;
			} else {
				SetError(content, ErrorType.LogicalResponse);
			}
		}
		
	}
	#endregion

}
