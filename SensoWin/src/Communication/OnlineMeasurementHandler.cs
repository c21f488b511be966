/*
 * Runs one live measurement session. It opens a connection class chosen by device type and reads
 * the device's current project to build a converter, whose measurement receives the streamed
 * values. It shows that measurement in a new MDIChild window and tracks a STOPPED, RUNNING or
 * PAUSED state. The connection calls back into a per-device data handler, which feeds the
 * converter, checks project stop triggers, posts responses asynchronously to the parent window's
 * handler and, with auto-save, periodically writes a snapshot file. Start must succeed before
 * Pause or Stop have any effect, and the state returns to STOPPED only in HandleResponse on
 * OMR_COMPLETE or OMR_ERROR.
 */
using SensoWin.DataClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Xml.Serialization;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    /// <summary>
    /// Its fields hold at most one session. A successful Start overwrites the connection,
    /// converter, window, paths and timers. ReadMeasurmentHeaderInfos also replaces m_connection
    /// and m_onlineMeasurementConverter, which the getters at the end read later.
    /// </summary>
    public class OnlineMeasurementHandler
    {
        /// <summary>
        /// Start and ReadMeasurmentHeaderInfos proceed only in STOPPED. Start moves to RUNNING once
        /// the device has accepted the start command, Pause toggles between RUNNING and PAUSED, and
        /// only HandleResponse, on completion or error, returns to STOPPED. Stop itself leaves the
        /// state unchanged.
        /// </summary>
        public enum OnlineState
        {
            STOPPED,
            RUNNING,
            PAUSED
        };

        /// <summary>
        /// The data handlers read this from the connection's callbacks, and any state other than
        /// STOPPED, PAUSED included, lets incoming data be processed. The setter is private, and
        /// Start assigns the backing field directly.
        /// </summary>
        public OnlineState onlineState
        {
            get { return m_onlineState; }
            private set { m_onlineState = value; }
        }

        /// <summary>
        /// Set by Start. The data handlers read it to decide whether the 30000 duration cap applies
        /// and whether a project stop trigger is checked.
        /// </summary>
        public MDIChild.OnlineModeType onlineModeType
        {
            get { return m_onlineModeType; }
            private set { m_onlineModeType = value; }
        }

        /// <summary>
        /// Result of the last asynchronous OMR_UPDATE post. A handler posts a new update only when
        /// this is null or completed, so a window that redraws slower than batches arrive drops
        /// updates instead of queuing them. With batches every 50 ms and a redraw taking 200 ms,
        /// roughly one batch in four posts an update.
        /// </summary>
        private IAsyncResult m_LastUpdateCall;
        /// <summary>
        /// Created by Start or ReadMeasurmentHeaderInfos for the device type. Its measurement is
        /// the live object that the window shows and that the data handlers and ProcessData fill.
        /// It stays after the session ends, so GetMeasuredDuration and
        /// getLastCurrentConnectionErrorStr still read it.
        /// </summary>
        private OnlineMeasurementConverter m_onlineMeasurementConverter;
        /// <summary>
        /// Wraps the parent window's HandleOnlineMeasurementResponse. The handlers call it through
        /// BeginInvoke, so posting a response does not wait for the window.
        /// </summary>
        private OnlineMeasurementResponseHandler m_responseHandler;
        private OnlineState m_onlineState = OnlineState.STOPPED;
        private MDIChild.OnlineModeType m_onlineModeType;
        /// <summary>
        /// Window created anew by each Start. The converter's measurement is the first entry of its
        /// measurementList, which the auto-save code reaches as measurements[0].
        /// </summary>
        private MDIChild m_updateWindow;
        /// <summary>
        /// Opened by Start or ReadMeasurmentHeaderInfos. The type checks below compare exact types,
        /// so each branch matches only the class created from the device type. It is closed on
        /// failure paths, at the end of ReadMeasurmentHeaderInfos, and in HandleResponse on
        /// completion or error.
        /// </summary>
        private Connection m_connection;
        /// <summary>
        /// When false, the handlers cap the measurement duration at 30000 and Start turns on
        /// automatic x-axis scaling in window mode. When true, a snapshot file is written every
        /// m_tempFileUpdateFreq_s seconds.
        /// </summary>
        private bool m_autoSave;
        private bool m_autoRepeat;
        /// <summary>
        /// Set by Stop and cleared by HandleResponse on completion or error. In between, the state
        /// is still RUNNING or PAUSED, but Pause does nothing and IsWorking is false.
        /// </summary>
        private bool m_isStopping;
        /// <summary>
        /// Sibling of the temporary file with _imd inserted before the extension, so dir\abc.scco
        /// becomes dir\abc_imd.scco. Snapshots are written here first and then moved or replaced
        /// onto the temporary file. It is empty when auto-save is off.
        /// </summary>
        private string m_intermediatePath;
        /// <summary>
        /// Auto-save snapshot: a clone of the window's list that the handlers extend only by the
        /// values added since the previous snapshot. The live channels therefore stay locked just
        /// while values are copied, not during the file write.
        /// </summary>
        private MeasurementList m_currentMeasurementList;
        /// <summary>
        /// Computed in Start from the measurement interval and the channel count, and also sent to
        /// the device as the duration. It restarts m_maxSaveTimeStamp each time that deadline
        /// passes.
        /// </summary>
        private TimeSpan m_maxSaveTime;
        /// <summary>
        /// Deadline at which a handler posts OMR_MAX_SAVE_TIME. With the IgnoreMaxMeasureTime
        /// setting it starts at DateTime.MaxValue, so at first only a project stop trigger can
        /// cause that post.
        /// </summary>
        private DateTime m_maxSaveTimeStamp;
        /// <summary>
        /// Time at which the next snapshot is due. It moves 30 s ahead when it fires and also when
        /// the max-save deadline fires, so the two never act in the same pass.
        /// </summary>
        private DateTime m_tempFileUpdateTimeStamp;
        private const int m_tempFileUpdateFreq_s = 30;

        /// <summary>
        /// Reads the device's current project and builds a converter only to obtain the measurement
        /// header, without starting acquisition. On success the connection is closed again and
        /// measurement is the converter's measurement. Returns UNKNOWN_ERROR while a session is
        /// active or for an unknown device type, and the Open status if opening fails. Returns
        /// NO_SENSOR_ERROR when no input is configured and PROTOCOL_ERROR when an XML project
        /// cannot be deserialized.
        /// </summary>
        public ConnectionStatus ReadMeasurmentHeaderInfos(DeviceInfo selectedDevice, int transmissionRate, out Measurement measurement)
        {
            // measurement stays null for every non-OK return, because each branch assigns it only
            // after all of its checks have passed.
            measurement = null;

            // A running or paused session owns m_connection and the converter, which this method
            // would overwrite.
            if (onlineState != OnlineState.STOPPED)
            {
                return ConnectionStatus.UNKNOWN_ERROR;
            }

            // Maps the device type to its connection class, with SMM using SMConnection. Any other
            // type returns before a connection is created.
            if (selectedDevice.Device == DeviceInfo.DeviceType.SME)
            {
                m_connection = new SMEConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMP)
            {
                m_connection = new SMPConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMM)
            {
                m_connection = new SMConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMC)
            {
                m_connection = new SMCConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMCompact)
            {
                m_connection = new SMCompactConnection();
            }
            else
            {
                return ConnectionStatus.UNKNOWN_ERROR;
            }

            // The rate goes to Open as UInt32 and to the converters as int. When Open fails there
            // is nothing to close, so its status is returned as is.
            ConnectionStatus result = m_connection.Open(selectedDevice, (UInt32)transmissionRate);

            if (result != ConnectionStatus.OK)
            {
                return result;
            }

            // SME branch. The project properties (index 0) and the sensor parameters are requested
            // as commands, and their results are read from the command objects after Send returns
            // OK.
            if (m_connection.GetType() == typeof(SMEConnection))
            {
                CommandGetProjectProperties getProjectPropertiesCommand = new CommandGetProjectProperties(0);

                result = ((SMEConnection)m_connection).Send(getProjectPropertiesCommand);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                CommandGetSensorParameters getSensorParameters = new CommandGetSensorParameters();
                result = ((SMEConnection)m_connection).Send(getSensorParameters);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                // No bit set in either channel mask means no sensor is attached, which is reported
                // as NO_SENSOR_ERROR after closing.
                if (getSensorParameters.parameters.pChannelMask == 0 && getSensorParameters.parameters.tChannelMask == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                // The converter receives only the command results, so the version numbers held by
                // the connection are copied into the measurement's project properties afterwards.
                m_onlineMeasurementConverter = new OnlineMeasurementSMEConverter(getProjectPropertiesCommand.properties, getSensorParameters.parameters, transmissionRate);
                m_onlineMeasurementConverter.measurement.projectProperties.majorVersion = ((SMEConnection)m_connection).majorVersion;
                m_onlineMeasurementConverter.measurement.projectProperties.minorVersion = ((SMEConnection)m_connection).minorVersion;
                measurement = m_onlineMeasurementConverter.measurement;
            }
            else if (m_connection.GetType() == typeof(SMPConnection))
            {
                string projectString;

                // SMP branch. The project arrives as XML text from the device file path and is
                // deserialized into SMPProjectProperties, and any exception there becomes
                // PROTOCOL_ERROR.
                result = ((SMPConnection)m_connection).ReceiveFile("Projects/Current/Project.xml", out projectString);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                SMPProjectProperties properties;
                StringReader reader = new StringReader(projectString); // use StringReader (which inherits from TextReader)

                XmlSerializer serializer = new XmlSerializer(typeof(SMPProjectProperties));

                try
                {
                    properties = (SMPProjectProperties)serializer.Deserialize(reader);
                }
                catch (System.Exception)
                {
                    m_connection.Close();
                    return ConnectionStatus.PROTOCOL_ERROR;
                }

                // A project without input descriptions has no channels to measure.
                if (properties.InputDescriptions.Count == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMPConverter(properties, transmissionRate);
                measurement = m_onlineMeasurementConverter.measurement;
            }
            else if (m_connection.GetType() == typeof(SMCConnection))
            {
                byte[] projectCborData;

                // SMC branch. The project file is received as CBOR bytes and decoded by CborHelper
                // into SMCProjectProperties.
                result = ((SMCConnection)m_connection).ReceiveCborFile("MEM:Projects/Current/Project.xml", out projectCborData);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                CborHelper cHelper = new CborHelper();
                SMCProjectProperties properties = cHelper.createSMCProperties(projectCborData);
                
                if (properties.InputDescriptions.Count == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMCConverter(properties, transmissionRate);
                measurement = m_onlineMeasurementConverter.measurement;
            }
            else if (m_connection.GetType() == typeof(SMCompactConnection))
            {
                byte[] projectCborData;

                // Same steps as the SMC branch. Only the connection and converter classes differ,
                // and both branches share the decoder and SMCProjectProperties.
                result = ((SMCompactConnection)m_connection).ReceiveCborFile("MEM:Projects/Current/Project.xml", out projectCborData);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                CborHelper cHelper = new CborHelper();
                SMCProjectProperties properties = cHelper.createSMCProperties(projectCborData);

                if (properties.InputDescriptions.Count == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMCompactConverter(properties, transmissionRate);
                measurement = m_onlineMeasurementConverter.measurement;
            }
            else if (m_connection.GetType() == typeof(SMConnection))
            {
                // SM branch. The project is fetched under the name CurrentProject and checked
                // through SMInputDescriptions rather than InputDescriptions.
                SMProjectProperties properties;
                string xmlString;
                result = ((SMConnection)m_connection).ReceiveFile("CurrentProject", out xmlString);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                StringReader reader = new StringReader(xmlString); // use StringReader (which inherits from TextReader)

                XmlSerializer serializer = new XmlSerializer(typeof(SMProjectProperties));

                try
                {
                    properties = (SMProjectProperties)serializer.Deserialize(reader);
                }
                catch (System.Exception)
                {
                    m_connection.Close();
                    return ConnectionStatus.PROTOCOL_ERROR;
                }

                if (properties.SMInputDescriptions.Count == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMConverter(properties, transmissionRate);
                measurement = m_onlineMeasurementConverter.measurement;
            }

            // Reached only after a branch completed, so result still holds the OK of that branch's
            // last step. The converter stays for later getters.
            m_connection.Close();

            return result;
        }
        /// <summary>
        /// Opens the device, builds the converter, creates and shows the measurement window, and
        /// prepares auto-save paths and timers. It then starts streaming with a per-device
        /// callback, and the state becomes RUNNING only if the device accepted that start.
        /// measurementList may be null, and parentWindow serves as the window parent and the target
        /// of the response handler. The SMP and SMC property arguments are used only in
        /// project-measure mode, and they are changed in place when they describe a point project.
        /// </summary>
        public ConnectionStatus Start(DeviceInfo selectedDevice, int transmissionRate,
            MeasurementList measurementList, bool autoSave, string autoSaveFile, bool autoRepeat, 
            MDIChild.OnlineModeType onlineModeType, Sequence.SeqViewingType view_type,
            SMPProjectProperties SMPOnlineProjectMeasureProperties, SMCProjectProperties SMCOnlineProjectMeasureProperties,
            MDIParent parentWindow)
        {
            if (onlineState != OnlineState.STOPPED)
            {
                return ConnectionStatus.UNKNOWN_ERROR;
            }

            if (selectedDevice.Device == DeviceInfo.DeviceType.SME)
            {
                m_connection = new SMEConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMP)
            {
                m_connection = new SMPConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMM)
            {
                m_connection = new SMConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMC)
            {
                m_connection = new SMCConnection();
            }
            else if (selectedDevice.Device == DeviceInfo.DeviceType.SMCompact)
            {
                m_connection = new SMCompactConnection();
            }            
            else
            {
                return ConnectionStatus.UNKNOWN_ERROR;
            }

            ConnectionStatus result = m_connection.Open(selectedDevice, (UInt32)transmissionRate);

            if (result != ConnectionStatus.OK)
            {
                return result;
            }
            // Stored before the device-specific setup; the data handlers read it through
            // onlineModeType.
            m_onlineModeType = onlineModeType;
            
            if (m_connection is SMEConnection)
            {
                // Unlike ReadMeasurmentHeaderInfos, the SME path first sends the transmission rate
                // to the device, then reads project and sensor data the same way.
                CommandSetTransmissionRate setTransmissionRate = new CommandSetTransmissionRate(transmissionRate);

                result = ((SMEConnection)m_connection).Send(setTransmissionRate);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                CommandGetProjectProperties getProjectPropertiesCommand = new CommandGetProjectProperties(0);

                result = ((SMEConnection)m_connection).Send(getProjectPropertiesCommand);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                CommandGetSensorParameters getSensorParameters = new CommandGetSensorParameters();
                result = ((SMEConnection)m_connection).Send(getSensorParameters);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                if (getSensorParameters.parameters.pChannelMask == 0 && getSensorParameters.parameters.tChannelMask == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMEConverter(getProjectPropertiesCommand.properties, getSensorParameters.parameters, transmissionRate);
                m_onlineMeasurementConverter.measurement.projectProperties.majorVersion = ((SMEConnection)m_connection).majorVersion;
                m_onlineMeasurementConverter.measurement.projectProperties.minorVersion = ((SMEConnection)m_connection).minorVersion;

                // Point mode is recorded on the measurement so that Stop finalises it as a point
                // measurement.
                if (onlineModeType == MDIChild.OnlineModeType.eOnlinePointMeasure)
                {
                    m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;
                }
            }
            else if (m_connection is SMPConnection)
            {
                // In project-measure mode, caller-supplied properties skip reading the project
                // from the device. The caller's object is changed in place when it is a point
                // project.
                if (onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure && SMPOnlineProjectMeasureProperties != null)
                {
                    m_onlineMeasurementConverter = new OnlineMeasurementSMPConverter(SMPOnlineProjectMeasureProperties, transmissionRate);
                    if (SMPOnlineProjectMeasureProperties.RecProject == SMPProjectProperties.RecProjectType.ePoint)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;

                        //Changing back to start/stop after point project for next point project measure is set
                        SMPOnlineProjectMeasureProperties.RecProject = SMPProjectProperties.RecProjectType.eStartStop;
                    }
                }
                else
                {
                    // Otherwise the device's current project is read and deserialized through
                    // SerializationHelper. A failure is shown in a message box with the
                    // application title before PROTOCOL_ERROR is returned.
                    SMPProjectProperties projectProperties;
                    string xmlString;
                    result = ((SMPConnection)m_connection).ReceiveFile("Projects/Current/Project.xml", out xmlString);

                    if (result != ConnectionStatus.OK)
                    {
                        m_connection.Close();
                        return result;
                    }

                    try
                    {
                        projectProperties = (SMPProjectProperties)SerializationHelper.DeserializeObject(typeof(SMPProjectProperties), xmlString, true);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                        m_connection.Close();
                        return ConnectionStatus.PROTOCOL_ERROR;
                    }

                    if (projectProperties.InputDescriptions.Count == 0)
                    {
                        m_connection.Close();
                        return ConnectionStatus.NO_SENSOR_ERROR;
                    }

                    //PTDrive8182 Online Measure not with Mask
                    projectProperties.RecProject = SMPProjectProperties.RecProjectType.eStartStop;

                    //Reset trigger
                    projectProperties.triggerReset();

                    // The device project was forced to start/stop recording with a reset trigger
                    // just above, so the converter starts from that setting whatever the device
                    // had stored.
                    m_onlineMeasurementConverter = new OnlineMeasurementSMPConverter(projectProperties, transmissionRate);
                    if (onlineModeType == MDIChild.OnlineModeType.eOnlinePointMeasure)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;
                    }
                }
            }
            else if (m_connection is SMCConnection)
            {
                // SMC counterpart of the SMP handling. Caller-supplied properties are used in
                // project-measure mode, and otherwise the project is decoded from the device's
                // CBOR file.
                if (onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure && SMCOnlineProjectMeasureProperties != null)
                {
                    m_onlineMeasurementConverter = new OnlineMeasurementSMCConverter(SMCOnlineProjectMeasureProperties, transmissionRate);
                    if (SMCOnlineProjectMeasureProperties.RecProject == SMCProjectProperties.RecProjectType.Point)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;

                        //Changing back to start/stop after point project for next point project measure is set
                        SMCOnlineProjectMeasureProperties.RecProject = SMCProjectProperties.RecProjectType.StartStop;
                    }
                }
                else
                {                    
                    byte[] projectCborData;

                    result = ((SMCConnection)m_connection).ReceiveCborFile("MEM:Projects/Current/Project.xml", out projectCborData);

                    if (result != ConnectionStatus.OK)
                    {
                        m_connection.Close();
                        return result;
                    }

                    CborHelper cHelper = new CborHelper();
                    SMCProjectProperties projectProperties;

                    try
                    {
                        projectProperties = cHelper.createSMCProperties(projectCborData);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                        m_connection.Close();
                        return ConnectionStatus.PROTOCOL_ERROR;
                    }

                    if (projectProperties.InputDescriptions.Count == 0)
                    {
                        m_connection.Close();
                        return ConnectionStatus.NO_SENSOR_ERROR;
                    }

                    // The device project is switched to DataLogger recording and its trigger is
                    // reset before the converter is built.
                    projectProperties.RecProject = SMCProjectProperties.RecProjectType.DataLogger;

                    //Reset trigger
                    projectProperties.triggerReset();
                       
                    m_onlineMeasurementConverter = new OnlineMeasurementSMCConverter(projectProperties, transmissionRate);
                    
                    if (onlineModeType == MDIChild.OnlineModeType.eOnlinePointMeasure)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;
                    }
                }
            }
            else if (m_connection is SMCompactConnection)
            {
                // Same logic as the SMC branch, with SMCompactConnection and the SMCompact
                // converter; both read SMCProjectProperties.
                if (onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure && SMCOnlineProjectMeasureProperties != null)
                {
                    m_onlineMeasurementConverter = new OnlineMeasurementSMCompactConverter(SMCOnlineProjectMeasureProperties, transmissionRate);
                    if (SMCOnlineProjectMeasureProperties.RecProject == SMCProjectProperties.RecProjectType.Point)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;

                        //Changing back to start/stop after point project for next point project measure is set
                        SMCOnlineProjectMeasureProperties.RecProject = SMCProjectProperties.RecProjectType.StartStop;
                    }
                }
                else
                {
                    byte[] projectCborData;

                    result = ((SMCompactConnection)m_connection).ReceiveCborFile("MEM:Projects/Current/Project.xml", out projectCborData);

                    if (result != ConnectionStatus.OK)
                    {
                        m_connection.Close();
                        return result;
                    }

                    CborHelper cHelper = new CborHelper();
                    SMCProjectProperties projectProperties;

                    try
                    {
                        projectProperties = cHelper.createSMCProperties(projectCborData);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                        m_connection.Close();
                        return ConnectionStatus.PROTOCOL_ERROR;
                    }

                    if (projectProperties.InputDescriptions.Count == 0)
                    {
                        m_connection.Close();
                        return ConnectionStatus.NO_SENSOR_ERROR;
                    }

                    projectProperties.RecProject = SMCProjectProperties.RecProjectType.DataLogger;

                    //Reset trigger
                    projectProperties.triggerReset();

                    m_onlineMeasurementConverter = new OnlineMeasurementSMCompactConverter(projectProperties, transmissionRate);

                    if (onlineModeType == MDIChild.OnlineModeType.eOnlinePointMeasure)
                    {
                        m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;
                    }
                }
            }
            else if (m_connection is SMConnection)
            {
                // This branch takes no caller-supplied project and reads the project from the
                // device in every mode.
                SMProjectProperties properties;
                string xmlString;
                result = ((SMConnection)m_connection).ReceiveFile("CurrentProject", out xmlString);

                if (result != ConnectionStatus.OK)
                {
                    m_connection.Close();
                    return result;
                }

                try
                {
                    properties = (SMProjectProperties)SerializationHelper.DeserializeObject(typeof(SMProjectProperties), xmlString, true);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    m_connection.Close();
                    return ConnectionStatus.PROTOCOL_ERROR;
                }

                if (properties.SMInputDescriptions.Count == 0)
                {
                    m_connection.Close();
                    return ConnectionStatus.NO_SENSOR_ERROR;
                }

                m_onlineMeasurementConverter = new OnlineMeasurementSMConverter(properties, transmissionRate);
                if (onlineModeType == MDIChild.OnlineModeType.eOnlinePointMeasure)
                {
                    m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive = true;
                }
            }

            // The window is created only after the converter exists, so the earlier failures leave
            // no window behind.
            m_updateWindow = new MDIChild();

            m_autoSave = autoSave;
            m_autoRepeat = autoRepeat;

            // Chooses the temporary file extension by device type: SMP keeps the default, and SMC
            // and SMCompact share one. The SMC and SMCompact snapshot code cuts the last five
            // characters from both paths, which matches these five-character extensions.
            if (m_autoSave)
            {
                String tempExtension = ".scpo";
                if (selectedDevice.Device == DeviceInfo.DeviceType.SME)
                {
                    tempExtension = ".sceo";
                }
                else if (selectedDevice.Device == DeviceInfo.DeviceType.SMC)
                {
                    tempExtension = ".scco";
                }
                else if (selectedDevice.Device == DeviceInfo.DeviceType.SMM)
                {
                    tempExtension = ".scmo";
                }
                else if (selectedDevice.Device == DeviceInfo.DeviceType.SMCompact)
                {
                    tempExtension = ".scco";
                }
                
                // The intermediate path is built from the temporary path, so both files lie in the
                // same folder.
                m_updateWindow.temporaryFilePath = TemporaryFileHelper.CreateTemporaryFileName(tempExtension);
                m_intermediatePath = System.IO.Path.GetDirectoryName(m_updateWindow.temporaryFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(m_updateWindow.temporaryFilePath) + "_imd" + tempExtension;
            }
            else
            {
                // Empty paths mark that there is no temporary file; HandleResponse tests
                // temporaryFilePath.Length before saving.
                m_updateWindow.temporaryFilePath = "";
                m_intermediatePath = "";
            }

            // A fresh list holds only this session's measurement. CreateChangeDetectionCopy runs
            // while the list is still empty, and HandleResponse calls it again when the
            // measurement ends.
            m_updateWindow.measurementList = new MeasurementList();

            m_updateWindow.CreateChangeDetectionCopy();
            
            // The converter's measurement goes in as the first entry, which the snapshot code
            // reads as measurements[0], and the y axis is built from it.
            m_updateWindow.measurementList.measurements.Add(m_onlineMeasurementConverter.measurement);
            m_updateWindow.measurementList.viewingOptions.createYAxis(m_onlineMeasurementConverter.measurement);

            // Viewing options of the caller's list are copied onto this list; with null, the
            // defaults stay.
            if (measurementList != null)
            {
                m_updateWindow.measurementList.CopyViewingOptions(measurementList);
            }

            //It is not save to activate auto skalation via options dialog during online measure, this shall
            //be done here itself without update of options dialog
            if (!m_autoSave)
            {
                // Without auto-save, the handlers cap the duration at 30000 and the x axis scales
                // automatically in window mode.
                m_updateWindow.measurementList.viewingOptions.xAxisProperties.autoSkal = true;
                m_updateWindow.measurementList.viewingOptions.xAxisProperties.mode = XAxisProperties.Mode.eWindow;
            }

            m_updateWindow.measurementList.viewingOptions.AutoRepeat = autoRepeat;
            m_updateWindow.measurementList.viewingOptions.AutoSave = autoSave;
            
            // The file name is set even without auto-save. The AutoRepeat and AutoSave flags reach
            // the window only through viewingOptions above.
            m_updateWindow.filename = autoSaveFile;
            m_updateWindow.MdiParent = parentWindow;            
            m_updateWindow.OnlineMode = onlineModeType;
            // view_type is cast from one enum type to the other, so their numeric values must
            // correspond.
            m_updateWindow.changeView((MDIChild.ViewType)view_type);
            m_updateWindow.isPauseMode = false;
            
            // The window is shown before streaming starts, so a failed start below has to close a
            // visible window with CloseWithoutSave.
            m_updateWindow.Show();

            // The first snapshot is a clone of the list taken before streaming begins; later
            // snapshots only append to it.
            m_currentMeasurementList = (MeasurementList)m_updateWindow.measurementList.Clone();

            // Kept in a field so the handlers can post responses from the connection's callbacks.
            m_responseHandler = new OnlineMeasurementResponseHandler(parentWindow.HandleOnlineMeasurementResponse);

            // Duration in whole seconds, computed as 1 + 1080 × interval / channel count and
            // truncated. Interval 10 with 4 channels gives 1 + 2700 = 2701 seconds, and for a
            // non-negative interval the result is at least 1.
            int durationSeconds = (int)(1.0 + 1080.0 * m_onlineMeasurementConverter.measurement.interval / m_onlineMeasurementConverter.measurement.channels.Count);
            m_maxSaveTime = new TimeSpan(0, 0, 0, durationSeconds);
            // With IgnoreMaxMeasureTime, the deadline never passes by time alone.
            if (BasicSettings.getInstance().IgnoreMaxMeasureTime)
            {
                m_maxSaveTimeStamp = DateTime.MaxValue;
            }
            else
            {
                m_maxSaveTimeStamp = DateTime.Now + m_maxSaveTime;
            }
            // The first snapshot is due 30 seconds after the start.
            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);

            // Starts streaming. SME uses a command with ProcessData as its callback, and the other
            // devices use StartOnlineMeasurement with their own data handler. Each also receives
            // the rate, the computed duration and the response handler.
            if (m_connection.GetType() == typeof(SMEConnection))
            {
                CommandOnlineMeasurement commandOnlineMeasurement = new CommandOnlineMeasurement(ProcessData, m_responseHandler, transmissionRate, durationSeconds);
                result = ((SMEConnection)m_connection).Send(commandOnlineMeasurement);
            }
            else if (m_connection.GetType() == typeof(SMPConnection))
            {
                result = ((SMPConnection)m_connection).StartOnlineMeasurement(transmissionRate, durationSeconds, this.onlineSMPMeasurementDataHandler, m_responseHandler);
            }
            else if (m_connection.GetType() == typeof(SMCConnection))
            {
                result = ((SMCConnection)m_connection).StartOnlineMeasurement(transmissionRate, durationSeconds, this.onlineSMCMeasurementDataHandler, m_responseHandler);
            }
            else if (m_connection.GetType() == typeof(SMCompactConnection))
            {
                result = ((SMCompactConnection)m_connection).StartOnlineMeasurement(transmissionRate, durationSeconds, this.onlineSMCompactMeasurementDataHandler, m_responseHandler);
            }
            else if (m_connection.GetType() == typeof(SMConnection))
            {
                result = ((SMConnection)m_connection).StartOnlineMeasurement(transmissionRate, durationSeconds, this.onlineSMMeasurementDataHandler, m_responseHandler);
            }

            // On failure the state stays STOPPED, so a later Start can try again.
            if (result != ConnectionStatus.OK)
            {
                m_connection.Close();
                m_updateWindow.CloseWithoutSave();
                return result;
            }

            // Set last, so until here the handlers see STOPPED and ignore any data that arrives
            // earlier.
            m_onlineState = OnlineState.RUNNING;

            return ConnectionStatus.OK;
        }

        /// <summary>
        /// Toggles between RUNNING and PAUSED, and does nothing when stopped or after Stop was
        /// requested. Pausing does not halt acquisition: the handlers keep processing data in
        /// PAUSED, and only HandleResponse skips redrawing data on OMR_UPDATE.
        /// </summary>
        public void Pause()
        {
            if (onlineState == OnlineState.STOPPED)
            {
                return;
            }

            if (m_isStopping)
            {
                return;
            }
            
            if (onlineState == OnlineState.RUNNING)
            {
                onlineState = OnlineState.PAUSED;
            }
            else if (onlineState == OnlineState.PAUSED)
            {
                onlineState = OnlineState.RUNNING;
            }

            // The window takes on the new pause setting and redraws once.
            m_updateWindow.isPauseMode = (onlineState == OnlineState.PAUSED);
            m_updateWindow.updateView();
        }

        /// <summary>
        /// True while a session runs or is paused and no stop has been requested. False from Stop
        /// until HandleResponse finishes the session.
        /// </summary>
        public Boolean IsWorking
        {
            get
            {
                return (m_isStopping == false) && (onlineState != OnlineState.STOPPED);
            }
        }

        /// <summary>
        /// Asks the connection to stop and switches the window offline at once, but leaves the
        /// state unchanged. The session ends, and the connection is closed, when HandleResponse
        /// receives OMR_COMPLETE or OMR_ERROR. Calling this again before then repeats the steps
        /// below.
        /// </summary>
        public void Stop()
        {
            if (onlineState == OnlineState.STOPPED)
            {
                return;
            }

            m_isStopping = true;

            m_connection.Stop();

            // A point measurement, chosen as the mode or flagged by a point project in Start, is
            // finalised, and its x axis is switched to a from-to range with automatic scaling.
            if (m_updateWindow.OnlineMode == MDIChild.OnlineModeType.eOnlinePointMeasure || m_onlineMeasurementConverter.measurement.OnlineProjectPointMeasureActive == true)
            {
                m_onlineMeasurementConverter.measurement.FinaliseOnlinePointMeasure();
                m_updateWindow.measurementList.viewingOptions.xAxisProperties.mode = SensoWin.DataClasses.XAxisProperties.Mode.eFromTo; //nicht schön, aber scheinbar notwendig...
                m_updateWindow.measurementList.viewingOptions.xAxisProperties.autoSkal = true; //required
            }
            
            // The window goes offline now, even though the device may still send data until
            // completion.
            m_updateWindow.OnlineMode = MDIChild.OnlineModeType.eOffline;
            m_updateWindow.isPauseMode = false;
            m_updateWindow.updateView();
        }

        /// <summary>
        /// Reacts to the response codes that the data handlers post. OMR_ERROR is written to the
        /// console and then handled like OMR_COMPLETE, while OMR_MAX_SAVE_TIME only redraws the
        /// view.
        /// </summary>
        public void HandleResponse(OnlineMeasurementResponse response)
        {
            if (response == OnlineMeasurementResponse.OMR_ERROR)
            {
                Console.WriteLine(response.ToString());
            }

            if (OnlineMeasurementResponse.OMR_MAX_SAVE_TIME == response)
            {
                m_updateWindow.updateView();
                return;
            }

            // The SME connection asks for the temporary file every 30 s; the data handlers of the
            // other devices write it themselves.
            if (OnlineMeasurementResponse.OMR_WRITE_TEMP_FILE == response)
            {
                // The channels stay locked during the write, so the saved list is not changed by a
                // batch halfway through.
                if (m_updateWindow.temporaryFilePath.Length > 0)
                {
                    m_onlineMeasurementConverter.measurement.LockChannels();
                    TemporaryFileHelper.SaveTemporaryFile(m_updateWindow.temporaryFilePath, m_updateWindow.measurementList);
                    m_onlineMeasurementConverter.measurement.UnlockChannels();
                }
                return;
            }

            if (OnlineMeasurementResponse.OMR_UPDATE == response)
            {
                // Data is redrawn only while RUNNING, so in PAUSED the display freezes while
                // values keep accumulating.
                if (OnlineState.RUNNING == onlineState)
                {
                    m_updateWindow.updateViewData();
                }
            }
            else if (OnlineMeasurementResponse.OMR_COMPLETE == response || OnlineMeasurementResponse.OMR_ERROR == response)
            {
                // Ends the session. The connection is stopped and closed, the stop flag cleared
                // and the window set offline. The state is set to STOPPED before the save, so data
                // callbacks that arrive later are ignored.
                m_connection.Stop();
                m_connection.Close();

                m_isStopping = false;

                m_updateWindow.OnlineMode = MDIChild.OnlineModeType.eOffline;
                m_updateWindow.isPauseMode = false;
 
                onlineState = OnlineState.STOPPED;

                // save data
                if (m_updateWindow.temporaryFilePath.Length > 0)
                {
                    // The final save writes the full live list directly to the temporary file,
                    // without the snapshot or the intermediate file.
                    TemporaryFileHelper.SaveTemporaryFile(m_updateWindow.temporaryFilePath, m_updateWindow.measurementList);
                }

                // A new change-detection copy is taken of the finished list before the redraw.
                m_updateWindow.CreateChangeDetectionCopy();
                m_updateWindow.updateView();
            }
        }

        /// <summary>
        /// Callback of SMConnection with the received data as a string. It passes the data to the
        /// SM converter and collects sensor-lost text, then caps the duration and checks the
        /// project stop trigger under a try-lock. Next it posts an update, and under lock(this) it
        /// checks the max-save deadline and writes an auto-save snapshot when one is due. Returns
        /// the converter's result, or StopDemanded when the stop trigger fired.
        /// </summary>
        private DataInterpretationResult onlineSMMeasurementDataHandler(string file)
        {
            DataInterpretationResult result = DataInterpretationResult.OK;
            ConnectionStatus measurementStatus = ConnectionStatus.OK;

            // Any state except STOPPED processes data, PAUSED included. After HandleResponse has
            // set STOPPED, the handler returns OK without touching the measurement.
            if (onlineState != OnlineState.STOPPED)
            {
                // Only an SM converter parses the data. With another converter, the sensor-lost
                // step is skipped and result stays OK.
                if (m_onlineMeasurementConverter is OnlineMeasurementSMConverter)
                {
                    string sensorLostInfo;
                    result = ((OnlineMeasurementSMConverter)m_onlineMeasurementConverter).onlineSMMeasurementDataHandler(file, out sensorLostInfo);

                    //thread safe update
                    lock (this)
                    {
                        // Text from several batches is joined with a comma and a space, so A
                        // followed by B gives "A, B". getLostSensorInfo reads and clears it under
                        // the same lock.
                        if (string.IsNullOrEmpty(sensorLostInfo) == false)
                        {
                            if (string.IsNullOrEmpty(m_SensorLostInfo) == false)
                            {
                                m_SensorLostInfo += ", ";
                            }
                            m_SensorLostInfo += sensorLostInfo;
                        }
                    }
                }

                if (measurementStatus == ConnectionStatus.OK)
                {
                    // TryLockChannels returns null when the channels cannot be locked. That batch
                    // then skips the cap and the trigger check, which the next batch that gets the
                    // lock performs. UnlockChannels runs only after a successful lock.
                    if (m_onlineMeasurementConverter.measurement.TryLockChannels() != null)
                    {
                        // Without auto-save and outside point mode, the duration is held at 30000,
                        // so a measurement that reached 30500 is set back to 30000.
                        if ((m_autoSave == false) && (onlineModeType != MDIChild.OnlineModeType.eOnlinePointMeasure))
                        {
                            if (m_onlineMeasurementConverter.measurement.duration > 30000)
                            {
                                m_onlineMeasurementConverter.measurement.duration = 30000;
                            }
                        }

                        //Aufnahmeprojekt Ende erfüllt?
                        if ((onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure) && (m_onlineMeasurementConverter.measurement.SMPProjectProperties != null))
                        {
                            // In project-measure mode, a met stop condition turns the result into
                            // StopDemanded, which is returned to the connection. The trigger is
                            // reset so that the next batch starts from a reset trigger.
                            if (m_onlineMeasurementConverter.measurement.SMPProjectProperties.mustTriggerStop(m_onlineMeasurementConverter.measurement))
                            {
                                result = DataInterpretationResult.StopDemanded;

                                m_onlineMeasurementConverter.measurement.SMPProjectProperties.triggerReset();
                            }
                        }

                        m_onlineMeasurementConverter.measurement.UnlockChannels();
                    }
                }

                if (m_responseHandler != null)
                {
                    if (m_LastUpdateCall == null || m_LastUpdateCall.IsCompleted)
                    {
                        // The update is posted in PAUSED as well; HandleResponse then skips the
                        // data redraw.
                        m_LastUpdateCall = m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_UPDATE, null, null);
                    }

                    //auch hier thread safe fürs Datenhandling
                    lock (this)
                    {
                        // Reaching the deadline or a stop demand posts OMR_MAX_SAVE_TIME, which
                        // HandleResponse answers with a redraw, and restarts both timers. Because
                        // the snapshot timer was restarted, the check below cannot fire in the
                        // same pass.
                        if ((DateTime.Now >= m_maxSaveTimeStamp) || (result == DataInterpretationResult.StopDemanded))
                        {
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME, null, null);
                            m_maxSaveTimeStamp = DateTime.Now + m_maxSaveTime;
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);
                        }

                        if (DateTime.Now >= m_tempFileUpdateTimeStamp)
                        {
                            // The next due time is set even without auto-save, so without it this
                            // check fires every 30 s with nothing to do.
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);

                            if (m_autoSave == true)
                            {
                                Int32 additionalElements = 0;
                                // Locks the window's first measurement, which Start set to the
                                // converter's measurement, for the whole copy. The lock is
                                // released before the file write.
                                List<Channel> realChannels = m_updateWindow.measurementList.measurements[0].LockChannels();

                                //in case a new device value was added by connecting a new sensor, a new MeasurementList object is build
                                if (realChannels.Count != m_currentMeasurementList.measurements[0].channels.Count)
                                {
                                    // The fresh clone already holds every current value, so the
                                    // loop below finds nothing to append to it.
                                    m_currentMeasurementList = (MeasurementList)m_updateWindow.measurementList.Clone();
                                }

                                for (int i = 0; i < realChannels.Count; i++)
                                {
                                    // Incremental copy. With 120 live values and 100 in the
                                    // snapshot, additionalElements is 20 and firstIndex is 100, so
                                    // values 100 to 119 are appended. A channel whose snapshot is
                                    // not behind is skipped.
                                    additionalElements = realChannels[i].actValues.Count - m_currentMeasurementList.measurements[0].channels[i].actValues.Count;

                                    if (additionalElements <= 0)
                                    {
                                        continue;
                                    }

                                    int firstIndex = realChannels[i].actValues.Count - additionalElements;

                                    m_currentMeasurementList.measurements[0].channels[i].actValues.AddRange(realChannels[i].actValues.GetRange(firstIndex, additionalElements));
                                    // Min and max values are copied only when the live list holds
                                    // at least firstIndex + additionalElements entries, that is,
                                    // at least as many entries as actValues has. Otherwise the snapshot's
                                    // min/max lists are left unchanged.
                                    if (realChannels[i].minValues.Count >= firstIndex + additionalElements)
                                    {
                                        m_currentMeasurementList.measurements[0].channels[i].minValues.AddRange(realChannels[i].minValues.GetRange(firstIndex, additionalElements));
                                    }
                                    if (realChannels[i].maxValues.Count >= firstIndex + additionalElements)
                                    {
                                        m_currentMeasurementList.measurements[0].channels[i].maxValues.AddRange(realChannels[i].maxValues.GetRange(firstIndex, additionalElements));
                                    }
                                }

                                // Unlocked before any file work, so data handling is not held up
                                // by the write.
                                m_updateWindow.measurementList.measurements[0].UnlockChannels();

                                // The snapshot goes to the intermediate file, which is made
                                // writable if it exists. If the temporary file exists, its
                                // read-only flag is cleared and File.Replace puts the intermediate
                                // file in its place without a backup. Otherwise the intermediate
                                // file is moved there. Either way the intermediate file is used
                                // up.
                                TemporaryFileHelper.SaveTemporaryFile(m_intermediatePath, m_currentMeasurementList);

                                FileInfo info = new FileInfo(m_intermediatePath);

                                if (info.Exists == true)
                                {
                                    info.Attributes = FileAttributes.Normal;
                                }

                                if (File.Exists(m_updateWindow.temporaryFilePath))
                                {
                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    info.Attributes = FileAttributes.Normal;

                                    File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                }
                                else
                                {
                                    File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath);
                                }

                                // Between snapshots the temporary file stays read-only, which is
                                // why each snapshot first clears that flag.
                                info = new FileInfo(m_updateWindow.temporaryFilePath);
                                if (info.Exists == true)
                                {
                                    info.Attributes = FileAttributes.ReadOnly;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Callback of SMPConnection, with the same flow as onlineSMMeasurementDataHandler but
        /// using the SMP converter.
        /// </summary>
        private DataInterpretationResult onlineSMPMeasurementDataHandler(string file)
        {
            DataInterpretationResult result = DataInterpretationResult.OK;
            ConnectionStatus measurementStatus = ConnectionStatus.OK;

            // STOPPED, reached only through HandleResponse, makes this handler a no-op that
            // returns OK.
            if (onlineState != OnlineState.STOPPED)
            {
                if (m_onlineMeasurementConverter is OnlineMeasurementSMPConverter)
                {
                    string sensorLostInfo;
                    result = ((OnlineMeasurementSMPConverter)m_onlineMeasurementConverter).onlineSMPMeasurementDataHandler(file, out sensorLostInfo);

                    //thread safe update
                    lock (this)
                    {
                        if (string.IsNullOrEmpty(sensorLostInfo) == false)
                        {
                            if (string.IsNullOrEmpty(m_SensorLostInfo) == false)
                            {
                                m_SensorLostInfo += ", ";
                            }
                            m_SensorLostInfo += sensorLostInfo;
                        }
                    }
                }

                if (measurementStatus == ConnectionStatus.OK)
                {
                    if (m_onlineMeasurementConverter.measurement.TryLockChannels() != null)
                    {
                        // The cap here depends only on auto-save; point mode does not lift it.
                        if (m_autoSave == false)
                        {
                            if (m_onlineMeasurementConverter.measurement.duration > 30000)
                            {
                                m_onlineMeasurementConverter.measurement.duration = 30000;
                            }
                        }

                        //Aufnahmeprojekt Ende erfüllt?
                        if ((onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure) && (m_onlineMeasurementConverter.measurement.SMPProjectProperties != null))
                        {
                            // The SMP stop condition is evaluated against the live measurement; a
                            // hit returns StopDemanded and resets the trigger.
                            if (m_onlineMeasurementConverter.measurement.SMPProjectProperties.mustTriggerStop(m_onlineMeasurementConverter.measurement))
                            {
                                result = DataInterpretationResult.StopDemanded;

                                m_onlineMeasurementConverter.measurement.SMPProjectProperties.triggerReset();
                            }
                        }

                        m_onlineMeasurementConverter.measurement.UnlockChannels();
                    }
                }


                if (m_responseHandler != null)
                {
                    // Same throttling of update posts as in the SM handler, through
                    // m_LastUpdateCall.
                    if (m_LastUpdateCall == null || m_LastUpdateCall.IsCompleted)
                    {
                        m_LastUpdateCall = m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_UPDATE, null, null);
                    }

                    //auch hier thread safe fürs Datenhandling
                    lock (this)
                    {
                        // A stop demand posts OMR_MAX_SAVE_TIME at once, even when the time
                        // deadline is DateTime.MaxValue.
                        if ((DateTime.Now >= m_maxSaveTimeStamp) || (result == DataInterpretationResult.StopDemanded))
                        {
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME, null, null);
                            m_maxSaveTimeStamp = DateTime.Now + m_maxSaveTime;
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);
                        }

                        if (DateTime.Now >= m_tempFileUpdateTimeStamp)
                        {
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);

                            if (m_autoSave == true)
                            {
                                Int32 additionalElements = 0;
                                // The live channels are locked only for the append loop below.
                                List<Channel> realChannels = m_updateWindow.measurementList.measurements[0].LockChannels();

                                //in case a new device value was added by connecting a new sensor, a new MeasurementList object is build
                                if (realChannels.Count != m_currentMeasurementList.measurements[0].channels.Count)
                                {
                                    m_currentMeasurementList = (MeasurementList)m_updateWindow.measurementList.Clone();
                                }

                                for (int i = 0; i < realChannels.Count; i++)
                                {
                                    // A negative or zero difference means the snapshot is not
                                    // behind for this channel, so it is skipped.
                                    additionalElements = realChannels[i].actValues.Count - m_currentMeasurementList.measurements[0].channels[i].actValues.Count;

                                    if (additionalElements <= 0)
                                    {
                                        continue;
                                    }

                                    int firstIndex = realChannels[i].actValues.Count - additionalElements;

                                    m_currentMeasurementList.measurements[0].channels[i].actValues.AddRange(realChannels[i].actValues.GetRange(firstIndex, additionalElements));
                                    if (realChannels[i].minValues.Count >= firstIndex + additionalElements)
                                    {
                                        m_currentMeasurementList.measurements[0].channels[i].minValues.AddRange(realChannels[i].minValues.GetRange(firstIndex, additionalElements));
                                    }
                                    if (realChannels[i].maxValues.Count >= firstIndex + additionalElements)
                                    {
                                        m_currentMeasurementList.measurements[0].channels[i].maxValues.AddRange(realChannels[i].maxValues.GetRange(firstIndex, additionalElements));
                                    }
                                }

                                m_updateWindow.measurementList.measurements[0].UnlockChannels();

                                // Same single-file write, replace or move, and read-only sequence
                                // as in the SM handler.
                                TemporaryFileHelper.SaveTemporaryFile(m_intermediatePath, m_currentMeasurementList);

                                FileInfo info = new FileInfo(m_intermediatePath);

                                if (info.Exists == true)
                                {
                                    info.Attributes = FileAttributes.Normal;
                                }

                                if (File.Exists(m_updateWindow.temporaryFilePath))
                                {
                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    info.Attributes = FileAttributes.Normal;

                                    File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                }
                                else
                                {
                                    File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath);
                                }

                                info = new FileInfo(m_updateWindow.temporaryFilePath);
                                if (info.Exists == true)
                                {
                                    info.Attributes = FileAttributes.ReadOnly;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Callback of SMCConnection with a decoded OnlineData object. It follows the SM flow, but
        /// reads the stop trigger from SMCProjectProperties. For auto-save it copies the raw value
        /// lists of SMC channels and moves a group of four files per snapshot.
        /// </summary>
        private DataInterpretationResult onlineSMCMeasurementDataHandler(Seldelio.Comm.OnlineData onlineData)
        {
            DataInterpretationResult result = DataInterpretationResult.OK;
            ConnectionStatus measurementStatus = ConnectionStatus.OK;

            if (onlineState != OnlineState.STOPPED)
            {
                // Only the SMC converter interprets the OnlineData; with another converter, result
                // stays OK.
                if (m_onlineMeasurementConverter is OnlineMeasurementSMCConverter)
                {
                    string sensorLostInfo;
                    result = ((OnlineMeasurementSMCConverter)m_onlineMeasurementConverter).onlineSMCMeasurementDataHandler(onlineData, out sensorLostInfo);

                    //thread safe update
                    lock (this)
                    {
                        if (string.IsNullOrEmpty(sensorLostInfo) == false)
                        {
                            if (string.IsNullOrEmpty(m_SensorLostInfo) == false)
                            {
                                m_SensorLostInfo += ", ";
                            }
                            m_SensorLostInfo += sensorLostInfo;
                        }
                    }
                }

                if (measurementStatus == ConnectionStatus.OK)
                {
                    // Same try-lock, duration cap and point-mode exemption as the SM handler.
                    if (m_onlineMeasurementConverter.measurement.TryLockChannels() != null)
                    {
                        if ((m_autoSave == false) && (onlineModeType != MDIChild.OnlineModeType.eOnlinePointMeasure))
                        {
                            if (m_onlineMeasurementConverter.measurement.duration > 30000)
                            {
                                m_onlineMeasurementConverter.measurement.duration = 30000;
                            }
                        }

                        //Aufnahmeprojekt Ende erfüllt?
                        if ((onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure) && (m_onlineMeasurementConverter.measurement.SMCProjectProperties != null))
                        {
                            // The stop condition comes from SMCProjectProperties here, not from
                            // SMPProjectProperties.
                            if (m_onlineMeasurementConverter.measurement.SMCProjectProperties.mustTriggerStop(m_onlineMeasurementConverter.measurement))
                            {
                                result = DataInterpretationResult.StopDemanded;

                                m_onlineMeasurementConverter.measurement.SMCProjectProperties.triggerReset();
                            }
                        }

                        m_onlineMeasurementConverter.measurement.UnlockChannels();
                    }
                }

                if (m_responseHandler != null)
                {
                    if (m_LastUpdateCall == null || m_LastUpdateCall.IsCompleted)
                    {
                        m_LastUpdateCall = m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_UPDATE, null, null);
                    }

                    //auch hier thread safe fürs Datenhandling
                    lock (this)
                    {
                        // Same deadline handling as the other handlers: post OMR_MAX_SAVE_TIME and
                        // restart both timers.
                        if ((DateTime.Now >= m_maxSaveTimeStamp) || (result == DataInterpretationResult.StopDemanded))
                        {
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME, null, null);
                            m_maxSaveTimeStamp = DateTime.Now + m_maxSaveTime;
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);
                        }

                        if (DateTime.Now >= m_tempFileUpdateTimeStamp)
                        {
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);

                            if (m_autoSave == true)
                            {
                                Int32 additionalElements = 0;
                                // Locks the live channels while the raw and value lists are
                                // appended.
                                List<Channel> realChannels = m_updateWindow.measurementList.measurements[0].LockChannels();

                                //in case a new device value was added by connecting a new sensor, a new MeasurementList object is build
                                if (realChannels.Count != m_currentMeasurementList.measurements[0].channels.Count)
                                {
                                    m_currentMeasurementList = (MeasurementList)m_updateWindow.measurementList.Clone();
                                }

                                for (int i = 0; i < realChannels.Count; i++)
                                {
                                    // Channels of SMC type are cast to ChannelSMC in both the live
                                    // list and the snapshot, so the snapshot channel at the same
                                    // index must be of that class too. Their raw act, min and max
                                    // lists are extended independently, each by its own count
                                    // difference. Other channels use the generic act/min/max copy.
                                    if (realChannels[i].SMType == Measurement.ServiceMasterType.SMC)
                                    {
                                        //Rawdaten einkopieren
                                        ChannelSMC tempChannelActual = (ChannelSMC)realChannels[i];
                                        ChannelSMC tempChannelClone = (ChannelSMC)m_currentMeasurementList.measurements[0].channels[i];

                                        // With 50 raw values live and 45 in the snapshot, 5 values
                                        // are appended from index 45. A list that is not behind is
                                        // left as it is.
                                        additionalElements = tempChannelActual.rawActValuesSMC.Count - tempChannelClone.rawActValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawActValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawActValuesSMC.AddRange(tempChannelActual.rawActValuesSMC.GetRange(firstIndex, additionalElements));
                                        }

                                        // The min list is compared separately, so it can grow by a
                                        // different amount than the act list.
                                        additionalElements = tempChannelActual.rawMinValuesSMC.Count - tempChannelClone.rawMinValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawMinValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawMinValuesSMC.AddRange(tempChannelActual.rawMinValuesSMC.GetRange(firstIndex, additionalElements));
                                        }

                                        additionalElements = tempChannelActual.rawMaxValuesSMC.Count - tempChannelClone.rawMaxValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawMaxValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawMaxValuesSMC.AddRange(tempChannelActual.rawMaxValuesSMC.GetRange(firstIndex, additionalElements));
                                        }
                                    }
                                    else
                                    {
                                        additionalElements = realChannels[i].actValues.Count - m_currentMeasurementList.measurements[0].channels[i].actValues.Count;

                                        if (additionalElements <= 0)
                                        {
                                            continue;
                                        }

                                        int firstIndex = realChannels[i].actValues.Count - additionalElements;

                                        m_currentMeasurementList.measurements[0].channels[i].actValues.AddRange(realChannels[i].actValues.GetRange(firstIndex, additionalElements));
                                        if (realChannels[i].minValues.Count >= firstIndex + additionalElements)
                                        {
                                            m_currentMeasurementList.measurements[0].channels[i].minValues.AddRange(realChannels[i].minValues.GetRange(firstIndex, additionalElements));
                                        }
                                        if (realChannels[i].maxValues.Count >= firstIndex + additionalElements)
                                        {
                                            m_currentMeasurementList.measurements[0].channels[i].maxValues.AddRange(realChannels[i].maxValues.GetRange(firstIndex, additionalElements));
                                        }
                                    }

                                }

                                m_updateWindow.measurementList.measurements[0].UnlockChannels();

                                // The snapshot list, raw lists included, is written to the
                                // intermediate file before the files are swapped.
                                TemporaryFileHelper.SaveTemporaryFile(m_intermediatePath, m_currentMeasurementList);

                                FileInfo info = new FileInfo(m_intermediatePath);

                                // For an SMC measurement the snapshot consists of the main file
                                // and three companion files. Their names come from cutting the
                                // five-character extension and appending suffixes, so
                                // dir\abc_imd.scco gives dir\abc_imd.scco.index,
                                // dir\abc_imd.scco.preview and dir\abc_imd.scco.preview.index. All
                                // four are made writable, replaced or moved together, and set
                                // read-only again.
                                if (m_currentMeasurementList.measurements[0].SMType == Measurement.ServiceMasterType.SMC)
                                {
                                    //für SCCO: Indexdateien mitschieben

                                    String cmpPathIndex = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index";
                                    String cmpPathPreview = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview";
                                    String cmpPathPreviewIndex = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index";

                                    // The intermediate companions are made writable only when the
                                    // main intermediate file exists.
                                    if (info.Exists == true)
                                    {
                                        FileInfo infoIndex = new FileInfo(cmpPathIndex);
                                        FileInfo infoPreview = new FileInfo(cmpPathPreview);
                                        FileInfo infoPreviewIndex = new FileInfo(cmpPathPreviewIndex);

                                        info.Attributes = FileAttributes.Normal;
                                        infoIndex.Attributes = FileAttributes.Normal;
                                        infoPreview.Attributes = FileAttributes.Normal;
                                        infoPreviewIndex.Attributes = FileAttributes.Normal;
                                    }

                                    // The temporary file's name without its extension, used to
                                    // address its three companions.
                                    String temporaryFilePathNoExt = m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5);

                                    // File.Replace needs an existing target. So an existing
                                    // temporary group is replaced file by file, and the first
                                    // snapshot moves all four files instead.
                                    if (File.Exists(m_updateWindow.temporaryFilePath))
                                    {
                                        info = new FileInfo(m_updateWindow.temporaryFilePath);
                                        FileInfo infoIndex = new FileInfo(temporaryFilePathNoExt + ".scco.index");
                                        FileInfo infoPreview = new FileInfo(temporaryFilePathNoExt + ".scco.preview");
                                        FileInfo infoPreviewIndex = new FileInfo(temporaryFilePathNoExt + ".scco.preview.index");

                                        info.Attributes = FileAttributes.Normal;
                                        infoIndex.Attributes = FileAttributes.Normal;
                                        infoPreview.Attributes = FileAttributes.Normal;
                                        infoPreviewIndex.Attributes = FileAttributes.Normal;

                                        // The replacements run in the order main, index, preview,
                                        // preview index, and each one uses up the matching
                                        // intermediate file.
                                        File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.index", null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview", null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview.index", null);
                                    }
                                    else
                                    {
                                        // First snapshot: the four intermediate files are renamed
                                        // onto the temporary names.
                                        File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath); //Rohdaten-Datei
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.index");
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview");
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview.index");                                        
                                    }


                                    // The read-only flag is set on all four files only when the
                                    // main temporary file exists after the swap.
                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    if (info.Exists == true)
                                    {
                                        info.Attributes = FileAttributes.ReadOnly;

                                        FileInfo infoIndex = new FileInfo(temporaryFilePathNoExt + ".scco.index");
                                        FileInfo infoPreview = new FileInfo(temporaryFilePathNoExt + ".scco.preview");
                                        FileInfo infoPreviewIndex = new FileInfo(temporaryFilePathNoExt + ".scco.preview.index");

                                        infoIndex.Attributes = FileAttributes.ReadOnly;
                                        infoPreview.Attributes = FileAttributes.ReadOnly;
                                        infoPreviewIndex.Attributes = FileAttributes.ReadOnly;

                                    }
                                }
                                else
                                {
                                    //nur eine Rohdatei
                                    if (info.Exists == true)
                                    {
                                        // A measurement that is not of SMC type uses the
                                        // single-file sequence of the SM and SMP handlers.
                                        info.Attributes = FileAttributes.Normal;
                                    }

                                    if (File.Exists(m_updateWindow.temporaryFilePath))
                                    {
                                        info = new FileInfo(m_updateWindow.temporaryFilePath);
                                        info.Attributes = FileAttributes.Normal;

                                        File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                    }
                                    else
                                    {
                                        File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath);
                                    }

                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    if (info.Exists == true)
                                    {
                                        info.Attributes = FileAttributes.ReadOnly;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Callback of SMCompactConnection. It matches the SMC handler except that it uses the
        /// SMCompact converter and tests for the SMCompact type when choosing the raw copy and the
        /// four-file group.
        /// </summary>
        private DataInterpretationResult onlineSMCompactMeasurementDataHandler(Seldelio.Comm.OnlineData onlineData)
        {
            DataInterpretationResult result = DataInterpretationResult.OK;
            ConnectionStatus measurementStatus = ConnectionStatus.OK;

            if (onlineState != OnlineState.STOPPED)
            {
                // Only the SMCompact converter interprets the data; with another converter, result
                // stays OK.
                if (m_onlineMeasurementConverter is OnlineMeasurementSMCompactConverter)
                {
                    string sensorLostInfo;
                    result = ((OnlineMeasurementSMCompactConverter)m_onlineMeasurementConverter).onlineSMCompactMeasurementDataHandler(onlineData, out sensorLostInfo);

                    //thread safe update
                    lock (this)
                    {
                        if (string.IsNullOrEmpty(sensorLostInfo) == false)
                        {
                            if (string.IsNullOrEmpty(m_SensorLostInfo) == false)
                            {
                                m_SensorLostInfo += ", ";
                            }
                            m_SensorLostInfo += sensorLostInfo;
                        }
                    }
                }

                if (measurementStatus == ConnectionStatus.OK)
                {
                    // Same try-lock, 30000 cap outside point mode and stop check through
                    // SMCProjectProperties as in the SMC handler.
                    if (m_onlineMeasurementConverter.measurement.TryLockChannels() != null)
                    {
                        if ((m_autoSave == false) && (onlineModeType != MDIChild.OnlineModeType.eOnlinePointMeasure))
                        {
                            if (m_onlineMeasurementConverter.measurement.duration > 30000)
                            {
                                m_onlineMeasurementConverter.measurement.duration = 30000;
                            }
                        }

                        //Aufnahmeprojekt Ende erfüllt?
                        if ((onlineModeType == MDIChild.OnlineModeType.eOnlineProjectMeasure) && (m_onlineMeasurementConverter.measurement.SMCProjectProperties != null))
                        {
                            if (m_onlineMeasurementConverter.measurement.SMCProjectProperties.mustTriggerStop(m_onlineMeasurementConverter.measurement))
                            {
                                result = DataInterpretationResult.StopDemanded;

                                m_onlineMeasurementConverter.measurement.SMCProjectProperties.triggerReset();
                            }
                        }

                        m_onlineMeasurementConverter.measurement.UnlockChannels();
                    }
                }

                if (m_responseHandler != null)
                {
                    if (m_LastUpdateCall == null || m_LastUpdateCall.IsCompleted)
                    {
                        m_LastUpdateCall = m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_UPDATE, null, null);
                    }

                    //auch hier thread safe fürs Datenhandling
                    lock (this)
                    {
                        // Same deadline and stop-demand handling, restarting both timers.
                        if ((DateTime.Now >= m_maxSaveTimeStamp) || (result == DataInterpretationResult.StopDemanded))
                        {
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME, null, null);
                            m_maxSaveTimeStamp = DateTime.Now + m_maxSaveTime;
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);
                        }

                        if (DateTime.Now >= m_tempFileUpdateTimeStamp)
                        {
                            m_tempFileUpdateTimeStamp = DateTime.Now + new TimeSpan(0, 0, m_tempFileUpdateFreq_s);

                            if (m_autoSave == true)
                            {
                                Int32 additionalElements = 0;
                                // Locks the live channels while the snapshot is extended.
                                List<Channel> realChannels = m_updateWindow.measurementList.measurements[0].LockChannels();

                                //in case a new device value was added by connecting a new sensor, a new MeasurementList object is build
                                if (realChannels.Count != m_currentMeasurementList.measurements[0].channels.Count)
                                {
                                    m_currentMeasurementList = (MeasurementList)m_updateWindow.measurementList.Clone();
                                }

                                for (int i = 0; i < realChannels.Count; i++)
                                {
                                    // SMCompact channels are also cast to ChannelSMC, so their raw
                                    // lists are copied like SMC ones.
                                    if (realChannels[i].SMType == Measurement.ServiceMasterType.SMCompact)
                                    {
                                        //Rawdaten einkopieren
                                        ChannelSMC tempChannelActual = (ChannelSMC)realChannels[i];
                                        ChannelSMC tempChannelClone = (ChannelSMC)m_currentMeasurementList.measurements[0].channels[i];

                                        // Each raw list is appended by its own count difference,
                                        // as in the SMC handler.
                                        additionalElements = tempChannelActual.rawActValuesSMC.Count - tempChannelClone.rawActValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawActValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawActValuesSMC.AddRange(tempChannelActual.rawActValuesSMC.GetRange(firstIndex, additionalElements));
                                        }

                                        additionalElements = tempChannelActual.rawMinValuesSMC.Count - tempChannelClone.rawMinValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawMinValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawMinValuesSMC.AddRange(tempChannelActual.rawMinValuesSMC.GetRange(firstIndex, additionalElements));
                                        }

                                        additionalElements = tempChannelActual.rawMaxValuesSMC.Count - tempChannelClone.rawMaxValuesSMC.Count;

                                        if (additionalElements > 0)
                                        {
                                            int firstIndex = tempChannelActual.rawMaxValuesSMC.Count - additionalElements;
                                            tempChannelClone.rawMaxValuesSMC.AddRange(tempChannelActual.rawMaxValuesSMC.GetRange(firstIndex, additionalElements));
                                        }
                                    }
                                    else
                                    {
                                        additionalElements = realChannels[i].actValues.Count - m_currentMeasurementList.measurements[0].channels[i].actValues.Count;

                                        if (additionalElements <= 0)
                                        {
                                            continue;
                                        }

                                        int firstIndex = realChannels[i].actValues.Count - additionalElements;

                                        m_currentMeasurementList.measurements[0].channels[i].actValues.AddRange(realChannels[i].actValues.GetRange(firstIndex, additionalElements));
                                        if (realChannels[i].minValues.Count >= firstIndex + additionalElements)
                                        {
                                            m_currentMeasurementList.measurements[0].channels[i].minValues.AddRange(realChannels[i].minValues.GetRange(firstIndex, additionalElements));
                                        }
                                        if (realChannels[i].maxValues.Count >= firstIndex + additionalElements)
                                        {
                                            m_currentMeasurementList.measurements[0].channels[i].maxValues.AddRange(realChannels[i].maxValues.GetRange(firstIndex, additionalElements));
                                        }
                                    }

                                }

                                m_updateWindow.measurementList.measurements[0].UnlockChannels();

                                // The snapshot is written to the intermediate file before the swap
                                // below.
                                TemporaryFileHelper.SaveTemporaryFile(m_intermediatePath, m_currentMeasurementList);

                                FileInfo info = new FileInfo(m_intermediatePath);

                                // SMCompact snapshots use the same .scco companion names as SMC
                                // ones, which fits the extension that Start shares between the two
                                // device types.
                                if (m_currentMeasurementList.measurements[0].SMType == Measurement.ServiceMasterType.SMCompact)
                                {
                                    //für SCCO: Indexdateien mitschieben
                                    
                                    String cmpPathIndex = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index";
                                    String cmpPathPreview = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview";
                                    String cmpPathPreviewIndex = m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index";

                                    if (info.Exists == true)
                                    {
                                        FileInfo infoIndex = new FileInfo(cmpPathIndex);
                                        FileInfo infoPreview = new FileInfo(cmpPathPreview);
                                        FileInfo infoPreviewIndex = new FileInfo(cmpPathPreviewIndex);

                                        info.Attributes = FileAttributes.Normal;
                                        infoIndex.Attributes = FileAttributes.Normal;
                                        infoPreview.Attributes = FileAttributes.Normal;
                                        infoPreviewIndex.Attributes = FileAttributes.Normal;
                                    }

                                    String temporaryFilePathNoExt = m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5);

                                    // An existing temporary group is replaced; otherwise the four
                                    // files are moved into place.
                                    if (File.Exists(m_updateWindow.temporaryFilePath))
                                    {
                                        info = new FileInfo(m_updateWindow.temporaryFilePath);
                                        FileInfo infoIndex = new FileInfo(temporaryFilePathNoExt + ".scco.index");
                                        FileInfo infoPreview = new FileInfo(temporaryFilePathNoExt + ".scco.preview");
                                        FileInfo infoPreviewIndex = new FileInfo(temporaryFilePathNoExt + ".scco.preview.index");

                                        info.Attributes = FileAttributes.Normal;
                                        infoIndex.Attributes = FileAttributes.Normal;
                                        infoPreview.Attributes = FileAttributes.Normal;
                                        infoPreviewIndex.Attributes = FileAttributes.Normal;

                                        File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.index", null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview", null);
                                        File.Replace(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview.index", null);
                                    }
                                    else
                                    {
                                        File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath); //Rohdaten-Datei
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.index");
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview");
                                        File.Move(m_intermediatePath.Substring(0, m_intermediatePath.Length - 5) + ".scco.preview.index",
                                            m_updateWindow.temporaryFilePath.Substring(0, m_updateWindow.temporaryFilePath.Length - 5) + ".scco.preview.index");

                                    }


                                    // All four temporary files become read-only again once the
                                    // main file exists.
                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    if (info.Exists == true)
                                    {
                                        info.Attributes = FileAttributes.ReadOnly;

                                        FileInfo infoIndex = new FileInfo(temporaryFilePathNoExt + ".scco.index");
                                        FileInfo infoPreview = new FileInfo(temporaryFilePathNoExt + ".scco.preview");
                                        FileInfo infoPreviewIndex = new FileInfo(temporaryFilePathNoExt + ".scco.preview.index");

                                        infoIndex.Attributes = FileAttributes.ReadOnly;
                                        infoPreview.Attributes = FileAttributes.ReadOnly;
                                        infoPreviewIndex.Attributes = FileAttributes.ReadOnly;

                                    }
                                }
                                else
                                {
                                    //nur eine Rohdatei
                                    if (info.Exists == true)
                                    {
                                        info.Attributes = FileAttributes.Normal;
                                    }

                                    if (File.Exists(m_updateWindow.temporaryFilePath))
                                    {
                                        info = new FileInfo(m_updateWindow.temporaryFilePath);
                                        info.Attributes = FileAttributes.Normal;

                                        File.Replace(m_intermediatePath, m_updateWindow.temporaryFilePath, null);
                                    }
                                    else
                                    {
                                        File.Move(m_intermediatePath, m_updateWindow.temporaryFilePath);
                                    }

                                    info = new FileInfo(m_updateWindow.temporaryFilePath);
                                    if (info.Exists == true)
                                    {
                                        info.Attributes = FileAttributes.ReadOnly;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Callback of the SME online-measurement command with a byte block and an index. It
        /// converts the block under LockChannels rather than a try-lock and applies the same 30000
        /// cap without auto-save. It posts no responses, checks no stop trigger and writes no
        /// snapshot.
        /// </summary>
        private ConnectionStatus ProcessData(byte[] stream, int index)
        {
            ConnectionStatus measurementStatus = ConnectionStatus.OK;

            if (onlineState != OnlineState.STOPPED)
            {
                m_onlineMeasurementConverter.measurement.LockChannels();

                // Any converter other than SME leaves the status OK without converting.
                if (m_onlineMeasurementConverter is OnlineMeasurementSMEConverter)
                {
                    measurementStatus = ((OnlineMeasurementSMEConverter)m_onlineMeasurementConverter).Convert(stream, index);
                }

                if (measurementStatus == ConnectionStatus.OK)
                {
                    if (m_autoSave == false)
                    {
                        if (m_onlineMeasurementConverter.measurement.duration > 30000)
                        {
                            m_onlineMeasurementConverter.measurement.duration = 30000;
                        }
                    }
                }

                // Unlocked whether or not the conversion succeeded; the converter's status goes
                // back to the command.
                m_onlineMeasurementConverter.measurement.UnlockChannels();
            }
            return measurementStatus;
        }

        /// <summary>
        /// Returns 0 until a converter exists. After that it returns the last converter's
        /// measurement duration, even after the session ends, until Start or
        /// ReadMeasurmentHeaderInfos replaces the converter.
        /// </summary>
        public ulong GetMeasuredDuration()
        {
            if (m_onlineMeasurementConverter != null)
            {
                return m_onlineMeasurementConverter.measurement.duration;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Asks the connection whether the given error bits were last received. SME connections
        /// have no branch and give false. m_connection is dereferenced, so Start or
        /// ReadMeasurmentHeaderInfos must have run first.
        /// </summary>
        public Boolean getLastCurrentConnectionError(Seldelio.Comm.OnlineModeErrorCodeBitmask mask)
        {
            Boolean result = false;

            if (m_connection.GetType() == typeof(SMPConnection))
            {
                result = ((SMPConnection)m_connection).GetLastReceivedError(mask);
            }
            else if (m_connection.GetType() == typeof(SMConnection))
            {
                result = ((SMConnection)m_connection).GetLastReceivedError(mask);
            }
            else if (m_connection.GetType() == typeof(SMCConnection))
            {
                result = ((SMCConnection)m_connection).GetLastReceivedError(mask);
            }
            else if (m_connection.GetType() == typeof(SMCompactConnection))
            {
                result = ((SMCompactConnection)m_connection).GetLastReceivedError(mask);
            }

            return result;
        }

        /// <summary>
        /// Returns the connection's last error text, with null turned into an empty string; SME
        /// connections have no branch. When there is no text, it returns the no-sensor message if
        /// no channel is free of SensorLostDetected.
        /// </summary>
        public String getLastCurrentConnectionErrorStr()
        {
            String result = "";

            if (m_connection.GetType() == typeof(SMPConnection))
            {
                result = ((SMPConnection)m_connection).GetLastReceivedError();
                if (result == null)
                {
                    result = "";
                }
            }
            else if (m_connection.GetType() == typeof(SMCConnection))
            {
                result = ((SMCConnection)m_connection).GetLastReceivedError();
                if (result == null)
                {
                    result = "";
                }
            }
            else if (m_connection.GetType() == typeof(SMCompactConnection))
            {
                result = ((SMCompactConnection)m_connection).GetLastReceivedError();
                if (result == null)
                {
                    result = "";
                }
            }
            else if (m_connection.GetType() == typeof(SMConnection))
            {
                result = ((SMConnection)m_connection).GetLastReceivedError();
                if (result == null)
                {
                    result = "";
                }
            }
            
            //technischer Fehler nicht gefunden, aber kein Sensor verbunden
            if (result.Length == 0)
            {
                //alle Messstellen ohne Sensor?
                Boolean onlyDummy = false;
                // onlyDummy turns true at the first channel without SensorLostDetected. It stays
                // false when every channel has lost its sensor or the channel list is empty. With
                // three channels all flagged, the no-sensor message is returned; with one
                // unflagged channel, the empty string is returned.
                foreach (var item in m_onlineMeasurementConverter.measurement.channels)
                {
                    //wenn alle Sensor-Lost-Detected, dann Info anzeigen
                    if (item.SensorLostDetected == false)
                    {
                        //mindestens ein Sensor mit Messwerten-> nicht ausgeben
                        onlyDummy = true;
                        break;
                    }
                }

                if (onlyDummy == false)
                {
                    // The message comes from the string table under its key.
                    result = StringLoader.getInstance().LoadString("KEY_ERROR_NO_SENSOR_CONNECTED");

                }

            }
            
            return result;
        }

        /// <summary>
        /// Comma-joined sensor-lost text from the data handlers, read and cleared by
        /// getLostSensorInfo. Every access to it is inside lock(this).
        /// </summary>
        private String m_SensorLostInfo = "";

        /// <summary>
        /// prüft ob ein Sensor online getrennt wurde, gibt die Dummy-Messstellen aus,
        /// setzt den Fehlerstatus aber zurück
        /// </summary>
        public String getLostSensorInfo()
        {
            String result = "";

            // Reading and clearing happen under one lock, so text a handler appends is either
            // returned now or kept for the next call. After A and B were appended, this call
            // returns "A, B" and the next one returns an empty string.
            lock (this)
            {
                result = m_SensorLostInfo;
                m_SensorLostInfo = "";
            }

            return result;
        }

    }
}
