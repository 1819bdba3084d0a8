using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Data_Management_Software;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The live test's alarm limits, mutes, flashes and sounds, kept as XML in the program's data
    /// folder. The defaults follow AlarmsForm's designer: alarms muted, no flashing. The wave files
    /// ship in the Sounds folder next to the program and are not part of the saved settings;
    /// AlarmsForm copies a chosen sound over them.
    /// </summary>
    public class AlarmSettingsClass
    {
        private static string settingsFileName = @"C:\ProgramData\HydroApp\AlarmSettings.xml";
        private static string soundsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sounds");

        public double HiAlarmValue = 30000;
        public double LoAlarmValue = 0;
        public bool HiAlarmMuted = true;
        public bool LoAlarmMuted = true;
        public bool flashHiAlarm = false;
        public bool flashLoAlarm = false;
        [XmlIgnore]
        public string hiAlarmWaveFile = Path.Combine(soundsDirectory, "HiAlarm.wav");
        [XmlIgnore]
        public string loAlarmWaveFile = Path.Combine(soundsDirectory, "LoAlarm.wav");
        [XmlIgnore]
        public string disconnectAlarmWaveFile = Path.Combine(soundsDirectory, "DisconnectAlarm.wav");

        public AlarmSettingsClass()
        {
        }

        /// <summary>
        /// Takes the values the user set in the dialog. The wave files keep their paths.
        /// </summary>
        public AlarmSettingsClass(AlarmsForm alarmsForm)
        {
            HiAlarmValue = (double)alarmsForm.hiAlarmNumericUpDown.Value;
            LoAlarmValue = (double)alarmsForm.loAlarmNumericUpDown.Value;
            HiAlarmMuted = alarmsForm.muteHighAlarmCheckBox.Checked;
            LoAlarmMuted = alarmsForm.muteLowAlarmCheckBox.Checked;
            flashHiAlarm = alarmsForm.flashHiAlarmCheckBox.Checked;
            flashLoAlarm = alarmsForm.flashLoAlarmCheckBox.Checked;
        }

        /// <summary>
        /// A failure to write is swallowed, as the archive writer does; the settings stay in use
        /// for this run.
        /// </summary>
        public void SaveSettingsToDisk()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(settingsFileName));
                XmlSerializer serializer = new XmlSerializer(typeof(AlarmSettingsClass));
                using (StreamWriter writer = new StreamWriter(settingsFileName))
                {
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the saved settings, or the defaults when the file is missing or unreadable.
        /// </summary>
        public static AlarmSettingsClass DeSerializeAlarmSettingsObject()
        {
            AlarmSettingsClass alarmSettings = new AlarmSettingsClass();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AlarmSettingsClass));
                using (StreamReader file = new StreamReader(settingsFileName))
                using (XmlTextReader reader = new XmlTextReader(file) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    alarmSettings = (AlarmSettingsClass)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
            }
            return alarmSettings;
        }
    }
}
