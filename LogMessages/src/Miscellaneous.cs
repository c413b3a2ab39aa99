/*
 * Static helpers for a Windows Forms app. They include recursive walks that disable, enable, show,
 * undock or lock every control under a root, and a reversible byte-offset hex encoding of
 * passwords keyed by a string. They also check Windows credentials through advapi32, build
 * localized chart series titles and month names, and convert HLS and HSB colours to RGB. The
 * methods share no state. Both colour converters validate their inputs with Verify and pass the
 * hue work to HuetoRGB, and EncodePassword and DecodePassword must be given the same key to
 * round-trip.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Configurations;
using Languages;
using System.Windows.Forms;

namespace LogMessages
{
	/// <summary>
	/// Summary description for Miscellaneous.
	/// </summary>
	public class Miscellaneous
	{
		/// <summary>
		/// Win32 logon call used by AuthenticateUser; on success it writes a token handle into
		/// phToken, which must later be released with CloseHandle.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError=true)]
		public static extern bool LogonUser(string lpszUsername,
			string lpszDomain,
			string lpszPassword,
			int dwLogonType,
			int dwLogonProvider,
			ref IntPtr phToken);
		 
		[DllImport("kernel32.dll",
			EntryPoint = "CloseHandle", CharSet = CharSet.Auto)]
		public static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// Returns a copy with every ' ' removed wherever it appears, not only at the ends; tabs
		/// and other whitespace stay. Example: " a b " gives "ab". A null argument throws when
		/// Length is read.
		/// </summary>
		public static string TrimAll(string strText)
		{
			string strRet = "";
			for(int i=0; i<strText.Length; i++)
			{
				if(strText[i] != ' ')
					strRet = strRet + strText[i];
			}
			return strRet;
		}

		/// <summary>
		/// Disables the control and all its descendants, children first.
		/// </summary>
		public static void DisableControl(Control ctrl)
		{
			foreach(Control c in ctrl.Controls)
			{
				DisableControl(c);
			}
			ctrl.Enabled = false;
		}

		public static void VisibleControl(Control ctrl)
		{
			foreach(Control c in ctrl.Controls)
			{
				VisibleControl(c);
			}
			ctrl.Visible = true;
		}
		/// <summary>
		/// Shows the tree except controls whose exact runtime type equals type (subclasses do not
		/// match) and controls listed in data; those are left as they are, not hidden. Recursion
		/// still reaches the children of a skipped control, so those children are shown.
		/// </summary>
		public static void VisibleControl(Control ctrl, Type type, params Control[] data)
		{
			foreach(Control c in ctrl.Controls)
			{
				VisibleControl(c, type, data);
			}
			if(ctrl.GetType() != type)
			{
				bool bIs = true;
				foreach(Control c in data)
				{
					if(c == ctrl)
						bIs = false;
				}
				if(bIs)
					ctrl.Visible = true;
			}
		}
		/// <summary>
		/// Sets Dock to None on the control and all its descendants, children first.
		/// </summary>
		public static void DockNoneControl(Control ctrl)
		{
			foreach(Control c in ctrl.Controls)
			{
				DockNoneControl(c);
			}
			ctrl.Dock = DockStyle.None;
		}

		/// <summary>
		/// Selects the row and moves the current cell to its first visible cell in Cells order; if
		/// no cell is visible, CurrentCell is unchanged. An intRow outside the Rows collection
		/// throws from the indexer.
		/// </summary>
		public static void SelectRowDataGrid(DataGridView dGrid, int intRow)
		{
			dGrid.Rows[intRow].Selected = true;
			foreach(DataGridViewCell cell in dGrid.Rows[intRow].Cells)
			{
				if(cell.Visible == true)
				{
					dGrid.CurrentCell = cell;
					break;
				}
			}
		}

		/// <summary>
		/// Enables the tree except controls listed in data, compared by reference; children of an
		/// excluded control are still enabled because recursion runs before the check.
		/// </summary>
		public static void EnableControl(Control ctrl, params Control[] data)
		{
			foreach(Control c in ctrl.Controls)
			{
				EnableControl(c, data);
			}
			bool bIs = true;
			foreach(Control c in data)
			{
				if(c == ctrl)
					bIs = false;
			}
			if(bIs)
				ctrl.Enabled = true;
		}

		/// <summary>
		/// A TextBox is made read-only rather than disabled, while CheckBox, ComboBox,
		/// CheckedListBox and Button are disabled. Types are matched by exact full name, so
		/// subclasses of these types and all other controls are left alone.
		/// </summary>
		public static void LockAllTextBox(Control ctrl)
		{
			foreach(Control c in ctrl.Controls)
			{
				LockAllTextBox(c);
			}
			if(ctrl.GetType().FullName == "System.Windows.Forms.TextBox")
			{
				((TextBox)ctrl).ReadOnly = true;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.CheckBox")
			{
				((CheckBox)ctrl).Enabled = false;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.ComboBox")
			{
				((ComboBox)ctrl).Enabled = false;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.CheckedListBox")
			{
				((CheckedListBox)ctrl).Enabled = false;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.Button")
			{
				((Button)ctrl).Enabled = false;
			}

		}
		/// <summary>
		/// Reverses LockAllTextBox for the same exact types, enabling them whether or not they were
		/// enabled before locking.
		/// </summary>
		public static void UnlockAllTextBox(Control ctrl)
		{
			foreach(Control c in ctrl.Controls)
			{
				UnlockAllTextBox(c);
			}
			if(ctrl.GetType().FullName == "System.Windows.Forms.TextBox")
			{
				((TextBox)ctrl).ReadOnly = false;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.CheckBox")
			{
				((CheckBox)ctrl).Enabled = true;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.ComboBox")
			{
				((ComboBox)ctrl).Enabled = true;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.CheckedListBox")
			{
				((CheckedListBox)ctrl).Enabled = true;
			}
			else if(ctrl.GetType().FullName == "System.Windows.Forms.Button")
			{
				((Button)ctrl).Enabled = true;
			}
		}
		/// <summary>
		/// Encodes each ASCII byte of Pass as two lowercase hex digits after adding an offset of
		/// Pass.Length % 3 plus (sum of Key's ASCII bytes) % 7, so 0 to 8. Example: Key "ab" sums
		/// to 195, and 195 % 7 = 6; Pass "hi" adds 2 % 3 = 2, so the offset is 8. 'h' 104 becomes
		/// 0x70 and 'i' 105 becomes 0x71, giving "7071". Non-ASCII characters become '?' through
		/// Encoding.ASCII.
		/// </summary>
		public static string EncodePassword(string Pass, string Key)
		{
			string result = "";
			byte[] barray = Encoding.ASCII.GetBytes(Key);
			long llBase = 0;
			for(int i=0; i<barray.Length; i++)
			{
				llBase += barray[i];
			}
			// DecodePassword recovers the password length as Code.Length / 2 to rebuild this same
			// offset.
			llBase = (Pass.Length % 3) + (llBase % 7);

			byte[] bc = Encoding.ASCII.GetBytes(Pass);
			for(int i=0; i<bc.Length; i++)
			{
				result += (bc[i] + (byte)llBase).ToString("x2");
			}
			return result;
		}

		/// <summary>
		/// Inverts EncodePassword with the same Key: it recomputes the offset and subtracts it from
		/// each two-digit hex value. Example: "7071" with Key "ab" gives offset 2 + 6 = 8, then
		/// 0x70 - 8 = 104 and 0x71 - 8 = 105, which is "hi". A trailing odd character is ignored.
		/// Non-hex digits make Convert.ToInt16 throw FormatException, and a value below the offset
		/// makes Convert.ToByte throw OverflowException.
		/// </summary>
		public static string DecodePassword(string Code, string Key)
		{
			byte[] barray = Encoding.ASCII.GetBytes(Key);
			long llBase = 0;
			for(int i=0; i<barray.Length; i++)
			{
				llBase += barray[i];
			}
			llBase = ((Code.Length/2) % 3) + (llBase % 7);

			byte[] barrayPass = new byte[Code.Length / 2];
			int ic = 0;
			for(int i=0; i<(Code.Length / 2); i++)
			{
				int c = Convert.ToInt16(Code.Substring(ic, 2), 16) - (int)llBase;
				barrayPass[i] = Convert.ToByte(c);
				ic += 2;
			}
			return Encoding.ASCII.GetString(barrayPass);
		}

		/// <summary>
		/// True when every character is a Unicode letter or digit or one of '-', '_' or space;
		/// stops at the first other character. An empty string returns true.
		/// </summary>
		public static bool IsAlphNumeric(string data)
		{
			bool myResult = true;

			for(int intFor = 0; intFor < data.Length; intFor++)
			{
				if(!(Char.IsLetterOrDigit(data, intFor) || data.Substring(intFor, 1).IndexOfAny(new char[] {'-', '_', ' '}) >= 0))
				{
					myResult = false;
					break;
				}
			}
			return myResult;
		}
		/// <summary>
		/// public static string DataPath()
		/// 
		/// retorno el path por donde se pueden encontrar los archivos de configuracion de Counter-Graph
		/// </summary>
		public static string DataPath()
		{
			// Configuration folder under the machine-wide CommonApplicationData folder, not the
			// per-user profile.
			return System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "Counter-Graph" );
		}
		/// <summary>
		/// Goes back from today to the most recent Sunday, then forward firstDayWeek days, with
		/// Sunday = 0 to Saturday = 6. Example: on a Wednesday (3) with firstDayWeek 1, AddDays(-3
		/// + 1) gives the Monday two days earlier. The time part is midnight.
		/// </summary>
		public static DateTime ThisWeek(int firstDayWeek)
		{
			Calendar calendar = CultureInfo.InvariantCulture.Calendar;
			DayOfWeek dayOfWeek = calendar.GetDayOfWeek(System.DateTime.Today);
			int intDayOfWeek  = Convert.ToInt32(dayOfWeek);

			return System.DateTime.Today.AddDays(intDayOfWeek * -1 + firstDayWeek);
		}
		/// <summary>
		/// Same as ThisWeek but seven more days back, so on a given day it returns exactly one week
		/// before ThisWeek(firstDayWeek).
		/// </summary>
		public static DateTime LastWeek(int firstDayWeek)
		{
			Calendar calendar = CultureInfo.InvariantCulture.Calendar;
			DayOfWeek dayOfWeek = calendar.GetDayOfWeek(System.DateTime.Today);
			int intDayOfWeek  = Convert.ToInt32(dayOfWeek) + 7;

			return System.DateTime.Today.AddDays(intDayOfWeek * -1 + firstDayWeek);
		}

		/// <summary>
		/// Builds legend titles as "shop; variable; dates" for one or two series, and appends the
		/// hours when the range is not a full working day. Chart types not handled below leave both
		/// titles empty. Only pCompareBar and nBarTime fill the second title.
		/// </summary>
		public static void FormatSeriesTitles(
			TypeOfChart typeOfChart, 
			int intDayOfWeek, 
			int hFrom, int hTo, 
			DateTime dtFrom1, 
			DateTime dtTo1, 
			DateTime dtFrom2, 
			DateTime dtTo2, 
			string strShopName1, 
			string strShopName2,
			string strVariableName1,
			string strVariableName2,
			out string strTitleS1, 
			out string strTitleS2,
			TypePieChartInterval  PieChartInterval)
		{
			// Default weekday label comes from dtFrom1; for example, a Monday date gives key
			// "LBL_MONDAY".
			string strDayOfWeek = Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()];
			strTitleS1 = "";
			strTitleS2 = "";
			switch(typeOfChart)
			{
				case TypeOfChart.BarDay:
					// BarDay takes the weekday from intDayOfWeek, with 1 = Monday through 7 =
					// Sunday; any other value keeps the label from dtFrom1.
					switch(intDayOfWeek)
					{
						case 1:
							strDayOfWeek = Language.Messages["LBL_MONDAY"];
							break;
						case 2:
							strDayOfWeek = Language.Messages["LBL_TUESDAY"];
							break;
						case 3:
							strDayOfWeek = Language.Messages["LBL_WEDNESDAY"];
							break;
						case 4:
							strDayOfWeek = Language.Messages["LBL_THURSDAY"];
							break;
						case 5:
							strDayOfWeek = Language.Messages["LBL_FRIDAY"];
							break;
						case 6:
							strDayOfWeek = Language.Messages["LBL_SATURDAY"];
							break;
						case 7:
							strDayOfWeek = Language.Messages["LBL_SUNDAY"];
							break;
					}
					break;
			}
			switch(typeOfChart)
			{
				case TypeOfChart.PieTime:
					// An interval that is neither Days nor Interval leaves strTitleS1 empty.
					if(PieChartInterval == TypePieChartInterval.Days)
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + strDayOfWeek + ", " + dtFrom1.ToShortDateString();
					else if(PieChartInterval == TypePieChartInterval.Interval)
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + strDayOfWeek + ", " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();	
					strTitleS2 = "";
					break;
				case TypeOfChart.BarDay:
					strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + strDayOfWeek + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();
					break;
				// Both titles use dtFrom1 and dtTo1; only the shop and variable differ.
				case TypeOfChart.pCompareBar:
					if(PieChartInterval == TypePieChartInterval.Days)
					{
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
						strTitleS2 = strShopName2 + "; " + strVariableName2 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
					}
					else if(PieChartInterval == TypePieChartInterval.Interval)
					{
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();	
						strTitleS2 = strShopName2 + "; " + strVariableName2 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();								
					}
					break;
				// Here and in Column and pCompareColumn, every interval other than Days takes the
				// "from to" form.
				case TypeOfChart.LineTime:
					if(PieChartInterval == TypePieChartInterval.Days)
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
					else
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();	
					break;
				// Both titles share shop and variable; the first uses dtFrom1/dtTo1 and the second
				// dtFrom2/dtTo2.
				case TypeOfChart.nBarTime:
					if(PieChartInterval == TypePieChartInterval.Days)
					{
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
						strTitleS2 = strShopName1 + "; " + strVariableName1 + "; " + Language.Messages["LBL_" + dtFrom2.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom2.ToShortDateString();	
					}
					else if(PieChartInterval == TypePieChartInterval.Interval)
					{
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();
						strTitleS2 = strShopName1 + "; " + strVariableName1 + "; " + dtFrom2.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo2.ToShortDateString();	
					}
					break;
				case TypeOfChart.Column:
					if(PieChartInterval == TypePieChartInterval.Days)
						strTitleS1 = strShopName1 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
					else
						strTitleS1 = strShopName1 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();	
					break;
				case TypeOfChart.pCompareColumn:
					if(PieChartInterval == TypePieChartInterval.Days)
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + Language.Messages["LBL_" + dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " + dtFrom1.ToShortDateString();
					else
						strTitleS1 = strShopName1 + "; " + strVariableName1 + "; " + dtFrom1.ToShortDateString() + " " + Language.Messages["LBL_TO"] + " " + dtTo1.ToShortDateString();	
					break;
			}
			// Settings are loaded on every call to read StartWorkingTime.
			Configurations.General myGeneralC = new Configurations.General();
			myGeneralC.Load();
			// A full day runs from StartWorkingTime to the hour before it. Example: with
			// StartWorkingTime 6 the full range is 6 to 5. With hFrom 8 and hTo 17, "; 08:00 <to>
			// 18:00" is appended, because hTo + 1 marks the end of the last included hour. An hTo
			// of 23 prints as 24:00.
			if(hFrom != myGeneralC.StartWorkingTime || hTo != ((myGeneralC.StartWorkingTime + 23) % 24))
			{
				// Empty titles stay empty, so no title is made of the hour suffix alone.
				if(strTitleS1 != "")
				{
					strTitleS1 = strTitleS1 + "; " + hFrom.ToString("00") + ":00 " + Language.Messages["LBL_TO"] + " " + (hTo + 1).ToString("00") + ":00"; 
				}
				if(strTitleS2 != "")
				{
					strTitleS2 = strTitleS2 + "; " + hFrom.ToString("00") + ":00 " + Language.Messages["LBL_TO"] + " " + (hTo + 1).ToString("00") + ":00"; 
				}
			}
		}

		/// <summary>
		/// Maps 1 to 12 to the localized month name; any other number gives an empty string.
		/// </summary>
		public static string GetMonthLang(int month)
		{
			string strRet = "";
			switch(month)
			{
				case 1:
					strRet = Language.Messages["LBL_JANUARY"];
					break;
				case 2:
					strRet = Language.Messages["LBL_FEBRUARY"];
					break;
				case 3:
					strRet = Language.Messages["LBL_MARCH"];
					break;
				case 4:
					strRet = Language.Messages["LBL_APRIL"];
					break;
				case 5:
					strRet = Language.Messages["LBL_MAY"];
					break;
				case 6:
					strRet = Language.Messages["LBL_JUNE"];
					break;
				case 7:
					strRet = Language.Messages["LBL_JULY"];
					break;
				case 8:
					strRet = Language.Messages["LBL_AUGUST"];
					break;
				case 9:
					strRet = Language.Messages["LBL_SEPTEMBER"];
					break;
				case 10:
					strRet = Language.Messages["LBL_OCTOBER"];
					break;
				case 11:
					strRet = Language.Messages["LBL_NOVEMBER"];
					break;
				case 12:
					strRet = Language.Messages["LBL_DECEMBER"];
					break;
			}
			return strRet;
		}
		
		/// <summary>
		/// Checks a Windows user name and password with LogonUser. "domain\login" is split at the
		/// backslash; without one the domain is empty, and parts after a second backslash are
		/// ignored. Returns false on a failed logon or any exception.
		/// </summary>
		public static bool AuthenticateUser(string user, string pss)
		{
			string domain = "";
			string login = user;
			string[] users;
			users = user.Split('\\');
			if(users.Length > 1)
			{
				domain = users[0];
				login = users[1];
			}
			IntPtr tokenHandle = new IntPtr(0);
			tokenHandle = IntPtr.Zero;

			bool returnValue;
			try
			{
				// The assignment inside the condition keeps the result; the token is closed at
				// once because only the success of the logon is used.
				if(returnValue = LogonUser(login, domain, pss, 2, 0, ref tokenHandle))
					CloseHandle(tokenHandle);
			}
			catch
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Maps hue H in degrees to RGB from the lowest and highest channel values m0 and m2,
		/// already on the 0 to 255 scale. The hue picks one of six 60-degree sectors, and ff is the
		/// position inside it; rr rises from m0 to m2 and gg falls from m2 to m0. Example: m0 0, m2
		/// 255, H 90 gives sector 1, ff 0.5 and gg 127.5, so R 128 (Convert.ToInt32 rounds half to
		/// even), G 255, B 0.
		/// </summary>
		public static void HuetoRGB(double m0,double m2,double H,out int R,out int G,out int B)
		{
			// Negative hues are raised by 360; hues of 360 or more are folded by ii %= 6 below.
			while(H < 0)
				H += 360;

			double rr, gg, ff;
			int ii = Convert.ToInt32(Math.Floor(H / 60));

			ff = (H - ii * 60) / 60;
			ii %= 6;
			rr = m0 + (m2 - m0) * ff;
			gg = m2 - (m2 - m0) * ff;
			switch(ii)
			{
				case 0:
					R = Convert.ToInt32(m2);
					G = Convert.ToInt32(rr);
					B = Convert.ToInt32(m0);
					break;
				case 1:
					R = Convert.ToInt32(gg);
					G = Convert.ToInt32(m2);
					B = Convert.ToInt32(m0);
					break;
				case 2:
					R = Convert.ToInt32(m0);
					G = Convert.ToInt32(m2);
					B = Convert.ToInt32(rr);
					break;
				case 3:
					R = Convert.ToInt32(m0);
					G = Convert.ToInt32(gg);
					B = Convert.ToInt32(m2);
					break;
				case 4:
					R = Convert.ToInt32(rr);
					G = Convert.ToInt32(m0);
					B = Convert.ToInt32(m2);
					break;
				case 5:
					R = Convert.ToInt32(m2);
					G = Convert.ToInt32(m0);
					B = Convert.ToInt32(gg);
					break;
				default:
					R = 0;
					G = 0;
					B = 0;
					break;
			}
		}
		/// <summary>
		/// Accepts var inside (-EPS, 1 + EPS) and snaps values within EPS of 0 or 1 to exactly 0 or
		/// 1 through the ref parameter. Values outside return false unchanged. Example: 1.0000005
		/// becomes 1 and passes, while 1.5 fails.
		/// </summary>
		private static bool Verify(ref float var)
		{
			double EPS = 0.000001;
			bool result = false;
			if(var > -EPS && var < 1+EPS)
			{
				if(var <= EPS)
					var = 0;
				else if(var >= 1 - EPS)
					var = 1;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Converts hue in degrees, plus lightness and saturation from 0 to 1, to channels from 0
		/// to 255. If L or S fails Verify, R, G and B stay -1; H itself is not checked.
		/// </summary>
		public static void HLStoRGB(float H, float L, float S, out int R, out int G, out int B)
		{
			double EPS = 0.000001;
			double EPS2 = EPS * 2;

			R = -1;
			G = -1;
			B = -1;

			if(Verify(ref L) && Verify(ref S))
			{
				// check undef
				if(L >= 1 - EPS2)
				{
					R = 255; 
					G = 255; 
					B = 255;
					return;
				}
				if(L <= EPS2) 
				{
					R = 0; 
					G = 0; 
					B = 0;
					return;
				}
				// m2 is the half-spread around L, so channels run from L - m2 to L + m2. Example:
				// L 0.5 and S 1 give m2 0.5, so HuetoRGB gets 0 and 255, and H 0 yields (255, 0,
				// 0).
				float m2;
				if (L <= 0.5)
					m2 = S * L;
				else
					m2 = S * (1 - L);

				// No spread means grey, with all channels at L * 255.
				if(m2 <= EPS)
				{
					R = Convert.ToInt32(L * 255);
					G = Convert.ToInt32(L * 255); 
					B = Convert.ToInt32(L * 255);
				}
				else
				{
					// The channels, 0 to 1 here, are given as 0 to 255.
					HuetoRGB((L - m2) * 255, (L + m2) * 255, H, out R, out G, out B);
				} 
			}
		}

		/// <summary>
		/// Converts hue in degrees, plus saturation and brightness from 0 to 1, to channels from 0
		/// to 255. V is the top channel and (1 - S) * V the bottom one, and failing Verify leaves
		/// -1. Example: H 120, S 1, V 1 give m0 0 and m2 1, which is sector 2 with ff 0, so (0,
		/// 255, 0).
		/// </summary>
		public static void HSBtoRGB(
			float H, float S, float V,
			out int R, out int G, out int B)
		{
			double EPS = 0.000001;
			double EPS2 = EPS * 2;

			R = -1;
			G = -1;
			B = -1;

			if(Verify(ref V) && Verify(ref S))
			{
				if(V <= EPS2)
				{
					R = 0;
					G = 0;
					B = 0;
					return;
				}
				float m0 = (1 - S) * V;
				float m2 = V;
				// Saturation near zero collapses the range to grey at V * 255.
				if(Math.Abs(m2 - m0) <= EPS2)
				{
					R = Convert.ToInt32(V * 255); 
					G = Convert.ToInt32(V * 255); 
					B = Convert.ToInt32(V * 255);
				}
				else
				{
					HuetoRGB(m0 * 255, m2 * 255, H, out R, out G, out B);
				} 
			}
		}
		/// <summary>
		/// True if DateTime.Parse accepts the text under the current culture; only FormatException
		/// is caught.
		/// </summary>
		public static bool IsDate(string Expression)
		{
			try
			{
				DateTime.Parse(Expression);
				return (true);
			}
			catch (FormatException)
			{
				return (false);
			}
		}
		/// <summary>
		/// True if the text form of Expression parses as a double with any number style under the
		/// invariant culture, where '.' is the decimal separator. A null Expression converts to an
		/// empty string and gives false.
		/// </summary>
		public static bool IsNumeric(Object Expression)
		{
			double retNum;
			bool isNum;
			try
			{
				isNum = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
			}
			catch (Exception)
			{
				isNum = false;
			}
			return isNum;
		}

	}
}
