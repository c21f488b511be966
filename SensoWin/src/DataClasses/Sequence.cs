/*
 * Describes one measurement job: which device type it runs on, whether it measures online or into
 * a project, and how results are shown and saved. It also sets when the job starts, either once or
 * on chosen weekdays at a time of day. StartTime, StatusX and SelectedDevice carry run state,
 * which XmlSerializer skips because of XmlIgnore. The query methods read status, project type and
 * AutoStart, match a device, and compare the weekday flags and interval time with the current
 * clock and StartTime. ManageLink keeps a desktop shortcut to the application in line with
 * DesktopLink.
 */
using System;
using System.Xml.Serialization;
using SensoWin.Communication;
using System.Windows.Forms;
using System.IO;

namespace SensoWin.DataClasses
{
    [Serializable]
    public class Sequence:BasicDataClass
    {
        public enum SeqViewingType { eGraphView, eScopeView, eValueView, eBarGraphView, eGaugeView }
        public enum SeqProjectType { eOnlineMeasure, eProjectMeasure }
        public enum SeqIntervallType { eSingleMeasure, eIntervallMeasure }
        public enum SeqDeviceType { eSME, eSMP, eSMC, eSM, eSMCompact }
        public enum SeqStatus { Waiting, Running }
        [Flags]
        public enum SeqIntervallDaysType : int { eNone=0, eMonday=1, eTuesday=2, eWednesday=4, eThursday=8, eFriday=16, eSaturday=32, eSunday=64 }

        /// <summary>
        /// Defaults to Waiting, the first enum value, so the manual-start checks can already be
        /// true on a new object.
        /// </summary>
        private SeqStatus m_Status;

        private string m_Name = "";
        private DeviceInfo m_SelectedDevice;
        private DateTime m_StartTime = DateTime.Now;
        private bool m_DesktopLink;
        private SeqDeviceType m_DeviceType;
        private SeqProjectType m_ProjectType;
        private string m_ProjectFile = "";
        private SeqViewingType m_ViewingType;
        private SeqIntervallType m_IntervallType;
        private SeqIntervallDaysType m_IntervallDays;
        private bool m_ContinueWeekIntervall = true;
        /// <summary>
        /// The interval checks use only the time of day; the date part is ignored.
        /// </summary>
        private DateTime m_IntervallTime = new DateTime(2000, 1, 1, 12, 0, 0);
        private bool m_AutoStart = true;
        private int m_StopTime;
        private bool m_AutoSave;
        private string m_AutoSaveFile="";
        private bool m_AutoRepeat;
        private bool m_AutoPrint;
        private string m_comment="";
        private string m_header="";
        private string m_footer="";
        private int m_TransmissionRate=100;
        private string m_ViewTemplateFile="";

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public bool DesktopLink
        {
            get
            {
                return m_DesktopLink;
            }
            set
            {
                m_DesktopLink = value;
            }
        }
        /// <summary>
        /// Keeps at most the wanted desktop shortcut for FileName. Matching shortcuts are deleted
        /// when DesktopLink is off, and one is created when DesktopLink is on and none exists.
        /// Without a desktop folder nothing is scanned; a wanted link creates the folder.
        /// </summary>
        public void ManageLink(string FileName)
        {
            // DoNotVerify returns the path even when the folder is missing, which is why existence
            // is tested before listing links.
            string sDesktoppath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory, System.Environment.SpecialFolderOption.DoNotVerify);
            string[] sLinkNames = System.IO.Directory.Exists(sDesktoppath) ? System.IO.Directory.GetFiles(sDesktoppath,  "*.lnk") : new string[0];
            // A link belongs to this sequence when its target is the running executable and its
            // arguments equal this quoted file name; both are compared case-insensitively.
            string sArguments = "\"" + FileName + "\"";
            bool bExists = false;
            foreach (string sLinkName in sLinkNames)
            {
                // A link that cannot be read or deleted is passed over, and the scan goes on with
                // the next one.
                try
                {
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(sLinkName);
                    if ((shortcut.TargetPath.ToLower() == Application.ExecutablePath.ToLower()) && (shortcut.Arguments.ToLower() == sArguments.ToLower()))
                    {
                        bExists = true;
                        // With DesktopLink off, every matching link is deleted and bExists ends
                        // false. With it on, any match is enough to skip creation below.
                        if (!m_DesktopLink)
                        {
                            System.IO.File.Delete(sLinkName);
                            bExists = false;
                        }
                    }
                }
                catch(Exception)
                {
                }
            }
            if (m_DesktopLink && !bExists)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(sDesktoppath);
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    // The link is named after m_Name, but it is later found by target and
                    // arguments. After a rename the old link still counts as present, and no
                    // second one is made.
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(sDesktoppath + @"\" + m_Name + ".lnk");
                    shortcut.TargetPath = Application.ExecutablePath;
                    shortcut.Arguments = sArguments;
                    shortcut.IconLocation = Application.ExecutablePath;
                    shortcut.Description = m_Name;
                    shortcut.Save();
                }
                catch (System.Exception)
                {
                }
            }
        }

        public SeqDeviceType DeviceType
        {
            get
            {
                return m_DeviceType;
            }
            set
            {
                m_DeviceType = value;
            }
        }
        public SeqProjectType ProjectType
        {
            get
            {
                return m_ProjectType;
            }
            set
            {
                m_ProjectType = value;
            }
        }
        public string ProjectFile
        {
            get
            {
                return m_ProjectFile;
            }
            set
            {
                m_ProjectFile = value;
            }
        }
        public SeqViewingType ViewingType
        {
            get
            {
                return m_ViewingType;
            }
            set
            {
                m_ViewingType = value;
            }
        }
        public SeqIntervallType IntervallType
        {
            get { return m_IntervallType; }
            set { m_IntervallType = value; }
        }

        public SeqIntervallDaysType IntervallDays
        {
            get { return m_IntervallDays; }
            set { m_IntervallDays = value; }
        }
        public bool ContinueWeekIntervall
        {
            get { return m_ContinueWeekIntervall; }
            set { m_ContinueWeekIntervall = value; }
        }
        public DateTime IntervallTime
        {
            get { return m_IntervallTime; }
            set { m_IntervallTime = value; }
        }
        public bool AutoStart
        {
            get
            {
                return m_AutoStart;
            }
            set
            {
                m_AutoStart = value;
            }
        }
        public int StopTime
        {
            get
            {
                return m_StopTime;
            }
            set
            {
                m_StopTime = value;
            }
        }
        public bool AutoSave
        {
            get { return true; }
            set { m_AutoSave = value; }
        }
        public string AutoSaveFile
        {
            get
            {
                return m_AutoSaveFile;
            }
            set
            {
                m_AutoSaveFile = value;
            }
        }
        public bool AutoRepeat
        {
            get
            {
                return m_AutoRepeat;
            }
            set
            {
                m_AutoRepeat = value;
            }
        }
        public bool AutoPrint
        {
            get
            {
                return m_AutoPrint;
            }
            set
            {
                m_AutoPrint = value;
            }
        }
        public string comment
        {
            get
            {
                return m_comment;
            }
            set
            {
                // Carriage returns are removed, so CRLF line breaks are stored as bare LF; value
                // must not be null.
                m_comment = value.Replace("\r", "");
            }
        }
        public string header
        {
            get
            {
                return m_header;
            }
            set
            {
                // Same line-break handling as comment.
                m_header = value.Replace("\r", "");
            }
        }
        public string footer
        {
            get
            {
                return m_footer;
            }
            set
            {
                m_footer = value.Replace("\r", "");
            }
        }
        public int TransmissionRate
        {
            get { return m_TransmissionRate; }
            set { m_TransmissionRate = value; }
        }
        public string ViewTemplateFile
        {
            get { return m_ViewTemplateFile; }
            set { m_ViewTemplateFile = value; }
        }


        #region for control
        /// <summary>
        /// Run state that is not saved: XmlSerializer skips members marked XmlIgnore.
        /// </summary>
        [XmlIgnore]
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        [XmlIgnore]
        public SeqStatus StatusX
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }
        #endregion

        

        /// <summary>
        /// True only for a waiting online measurement without autostart, that is, one that needs a
        /// manual start; WaitForManOnlinePrjStart is the same test for project measurements.
        /// </summary>
        public bool WaitForManOnlineStart()
        {
            return (m_Status == SeqStatus.Waiting && m_ProjectType == SeqProjectType.eOnlineMeasure && !m_AutoStart);
        }
        public bool WaitForManOnlinePrjStart()
        {
            return (m_Status == SeqStatus.Waiting && m_ProjectType == SeqProjectType.eProjectMeasure && !m_AutoStart);
        }
        /// <summary>
        /// Pairs eSM with the device type SMM, and each other value with the device type of the
        /// same name. Only on a match is the device stored as SelectedDevice. A null or
        /// non-matching device returns false and leaves any earlier SelectedDevice in place.
        /// </summary>
        public bool CheckDevice(DeviceInfo selectedDevice)
        {
            bool bCheck = false;
            if (selectedDevice != null)
            {
                if ((DeviceType == SeqDeviceType.eSME && selectedDevice.Device == DeviceInfo.DeviceType.SME) ||
                    (DeviceType == SeqDeviceType.eSMP && selectedDevice.Device == DeviceInfo.DeviceType.SMP) ||
                    (DeviceType == SeqDeviceType.eSMC && selectedDevice.Device == DeviceInfo.DeviceType.SMC) ||
                    (DeviceType == SeqDeviceType.eSMCompact && selectedDevice.Device == DeviceInfo.DeviceType.SMCompact) ||
                    (DeviceType == SeqDeviceType.eSM && selectedDevice.Device == DeviceInfo.DeviceType.SMM))
                {
                    m_SelectedDevice = selectedDevice;
                    bCheck = true;
                }
            }
            return bCheck;
        }

        [XmlIgnore]
        public DeviceInfo SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
        }
        /// <summary>
        /// True when today's flag is set in IntervallDays and the current time of day is 0 to 2
        /// seconds past IntervallTime. With 12:00:00 set, 12:00:01 counts but 12:00:03 does not, so
        /// a caller must check about every two seconds to catch the moment.
        /// </summary>
        public bool IntervallReached()
        {
            bool result = false;
            if ((m_IntervallDays & DayOfWeek2SeqIntervallDaysType(DateTime.Now.DayOfWeek)) != 0)
            {
                if (DateTime.Now.TimeOfDay >= m_IntervallTime.TimeOfDay)
                {
                    if ((DateTime.Now.TimeOfDay - m_IntervallTime.TimeOfDay).TotalSeconds <= 2.0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        private SeqIntervallDaysType DayOfWeek2SeqIntervallDaysType(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: return SeqIntervallDaysType.eMonday;
                case DayOfWeek.Tuesday: return SeqIntervallDaysType.eTuesday;
                case DayOfWeek.Wednesday: return SeqIntervallDaysType.eWednesday;
                case DayOfWeek.Thursday: return SeqIntervallDaysType.eThursday;
                case DayOfWeek.Friday: return SeqIntervallDaysType.eFriday;
                case DayOfWeek.Saturday: return SeqIntervallDaysType.eSaturday;
                case DayOfWeek.Sunday: return SeqIntervallDaysType.eSunday;
            }
            // Only a value outside the seven named days reaches this.
            return SeqIntervallDaysType.eNone;
        }
        /// <summary>
        /// Walks day by day from StartTime's date at IntervallTime and clears each day's flag once
        /// that time lies in the past; the result is true when no flag is left. Example: started
        /// Monday, interval 12:00, days Monday and Wednesday. On Wednesday at 13:00 both flags are
        /// cleared, giving true; on Wednesday at 11:00 the walk stops before Wednesday, giving
        /// false. With ContinueWeekIntervall set the method returns false.
        /// </summary>
        public bool AllIntervallsStarted()  //alle Intervalle der Woche gestartet??
        {
            bool result = false;
            if (m_ContinueWeekIntervall == false) // nur relevant wenn keine Wochen-fortlaufenden Intervalle, ansonsten IMMER alle gestartet
            {
                DateTime StartTime_MidNight = new DateTime(m_StartTime.Year, m_StartTime.Month, m_StartTime.Day);
                DateTime CheckingTime = StartTime_MidNight + m_IntervallTime.TimeOfDay; // um oder nach diese Zeit an diesem Tag Messung starten?
                SeqIntervallDaysType CheckingDays = m_IntervallDays;  // alle akt. Tage müssen geprüft werden
                // Once every flag is cleared, the loop can run past seven days until it reaches a
                // time not yet passed; this does not change the result. When IntervallDays starts
                // as eNone, it also ends only there, giving true.
                for (int i = 0; i < 7 || CheckingDays == SeqIntervallDaysType.eNone; i++) // ggf. alle Tage + mind. 1+ Intervall checken
                {
                    // Flags of days after this point stay set, so the result is false unless all
                    // were already cleared.
                    if (CheckingTime >= DateTime.Now) break; // es gibt Intervalle am Wochenanfang oder mehrere am Intervall-Tag --> noch nicht alle durchgelaufen
                    CheckingDays = CheckingDays & (~DayOfWeek2SeqIntervallDaysType(CheckingTime.DayOfWeek)); // akt. Tag aus der Liste löschen
                    CheckingTime += new TimeSpan(1, 0, 0, 0); // zum nächsten Tag
                }
                if (CheckingDays == SeqIntervallDaysType.eNone) { result = true; } // alle Intervalle gestartet
            }
            return result;
        }
    }
}
