/*
 * Moves files between a local archive folder and a connected remote device, and handles clicks and
 * key presses in the dialog's local and remote tree views. The two transfer methods are
 * worker-thread bodies. Each one opens m_connection, puts the device into parameter mode in
 * m_deviceMode, reads or writes files through that mode, and then calls the completion delegate
 * carried in its thread parameter. Errors go to HandleFailedTransfer, which closes the connection,
 * shows a failure status, hides and clears ProgressBar, and clears the remote tree for
 * disconnect-type exceptions. The click handlers fill m_localSelectedNodes and
 * m_remoteSelectedNodes and set which menu items are enabled. The click and double-click handlers
 * do nothing while ProgressBar is non-null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

using System.Windows.Forms;

using BrightIdeasSoftware;
using SensoWin.Communication;
using SensoWin.Utilities;
using Seldelio.Comm.Exception;

namespace SensoWin.ViewClasses
{
	public partial class DlgFileManager : Form
	{
		/// <summary>
		/// Thread body that sends one node to the device. oThreadParameter must be a
		/// SpcTransferDataToRemote. senderLock lets only one send run at a time. The remote target
		/// is a colon-joined string of storage location, type tag, destination folder, file name
		/// and method type. For example, a template "t1" with Extension ".scct" dropped on a remote
		/// folder "Templates" whose parent path is "/x" is written to
		/// "&lt;loc&gt;:TEM:/x/templates:t1.scct:&lt;method&gt;".
		/// </summary>
		private void doSpcCopyToRemoteDevice(object oThreadParameter)
		{
			lock (senderLock)
			{
				Thread.Sleep(1000);

				byte numberOfRetrying = 0;
				SpcTransferDataToRemote args = (SpcTransferDataToRemote)oThreadParameter;
				Node toBeTransfered = args.SpcToBeTransfered;
				Node transfereDestination = args.SpcDestination;

				// Starts true so that only SPC sends (set false further down) go through the
				// status-polling loop after the write.
				bool opFinished = true;

				try
				{
					// m_deviceMode is filled here, and every later write or status call casts it
					// to IParameterMode, so this step must succeed before any transfer.
					OpenConnection();
					if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
					{
						m_deviceMode = m_deviceInfo.SMCompactDeviceInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
					}
					else
					{
						m_deviceMode = m_deviceInfo.SMCDeviceInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
					}
				}
				catch (Exception ex)
				{
                    Console.WriteLine("Archive read failed !");
					// Disconnect-type errors also clear the remote tree view, because its contents
					// no longer match a reachable device.
					if (DeviceDisconnectedRelatedError(ex))
					{
						HandleFailedTransfer(true);
					}
					else
					{
						HandleFailedTransfer(false);
					}
					// Removes this thread from m_workerThreads before this early exit.
					m_workerThreads.Remove(Thread.CurrentThread);
					return;
				}

				byte[] buffer;
				// Type tag for the remote path. Flags are tested in the order media, measurement,
				// template, SPC, and the first one set wins; "NOT" is used when none is set.
				string fileProperty = toBeTransfered.IsMedia
					? "MED"
					: (toBeTransfered.IsMeasurement
						? "MES"
						: (toBeTransfered.IsTemplate ? "TEM" : (toBeTransfered.IsSpc ? "SPC" : "NOT")));
				string othersDestination = "";
				// For media, measurement and template nodes the remote folder comes from the drop
				// target. If the target is a file, its parent folder is used: grandparent path
				// plus "/" plus the lowercased parent name. For example, a file under "Media"
				// inside "/ram" gives "/ram/media". If the target is a folder, its own lowercased
				// name is appended to its parent path. SPC sends keep an empty folder, so their
				// path has "::" after the tag.
				if (toBeTransfered.IsMedia || toBeTransfered.IsMeasurement || toBeTransfered.IsTemplate)
				{
					if (transfereDestination.IsTemplate || transfereDestination.IsMeasurement || transfereDestination.IsMedia)
					{
						othersDestination = transfereDestination.Parent.Parent.Path + "/" + transfereDestination.Parent.Name.ToLower();
					}
					else
					{
						othersDestination = transfereDestination.Parent.Path + "/" + transfereDestination.Name.ToLower();
					}
					// These node types are sent from their local file as it is. Any other node is
					// sent as the .7z archive with the node's name in m_archiveDirectoryPath. A
					// read failure ends the transfer without clearing the remote tree.
					try { buffer = File.ReadAllBytes(toBeTransfered.Path); }
					catch (Exception) { HandleFailedTransfer(false); m_workerThreads.Remove(Thread.CurrentThread); return; }
                }
                else
                {
					try { buffer = File.ReadAllBytes(m_archiveDirectoryPath + "\\" + toBeTransfered.Name + ".7z"); }
					catch (Exception) { HandleFailedTransfer(false); m_workerThreads.Remove(Thread.CurrentThread); return; }
				}

				// An empty or missing buffer means archiving produced nothing. The connection is
				// closed and the 7-Zip error status is shown instead of sending.
				if (buffer == null || buffer.Length == 0)
				{
					m_connection.Close();
                    Console.WriteLine("doSpcCopyToRemoteDevice:Empty archive due to archiving error, abort send operation");
                    updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));
                    m_workerThreads.Remove(Thread.CurrentThread);
					return;
				}

				updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_EXTRACTING_TO_REMOTE"));

				try
				{
					// A measurement goes out as four writes in a fixed order: the .scco body, then
					// the .index, .preview and .preview.index companions. Each companion is read
					// from the local Path plus its suffix, so Path is expected to point at the
					// .scco file itself. An empty companion stops the sequence at that point.
					if (toBeTransfered.IsMeasurement)
					{
						// scco file
						(m_deviceMode as Seldelio.Comm.IParameterMode).writeBinaryFileWithProgress(args.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".scco" + ":" + toBeTransfered.MethodType, buffer, OnProgressCallBackWrite);
						buffer = System.IO.File.ReadAllBytes(toBeTransfered.Path + ".index");
						{
							if (buffer == null || buffer.Length == 0)
							{
								m_connection.Close();
			                    Console.WriteLine("doSpcCopyToRemoteDevice:Empty archive due to archiving error, abort send operation");
			                    updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));
                    			m_workerThreads.Remove(Thread.CurrentThread);
								return;
							}
							// index file
							(m_deviceMode as Seldelio.Comm.IParameterMode).writeBinaryFileWithProgress(args.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".scco.index" + ":" + toBeTransfered.MethodType, buffer, OnProgressCallBackWrite);
						}

						buffer = System.IO.File.ReadAllBytes(toBeTransfered.Path + ".preview");
						{
							if (buffer == null || buffer.Length == 0)
							{
								m_connection.Close();
			                    Console.WriteLine("doSpcCopyToRemoteDevice:Empty archive due to archiving error, abort send operation");
			                    updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));
                    			m_workerThreads.Remove(Thread.CurrentThread);
								return;
							}
							// preview file
							(m_deviceMode as Seldelio.Comm.IParameterMode).writeBinaryFileWithProgress(args.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".scco.preview" + ":" + toBeTransfered.MethodType, buffer, OnProgressCallBackWrite);
						}

						buffer = System.IO.File.ReadAllBytes(toBeTransfered.Path + ".preview.index");
						{
							if (buffer == null || buffer.Length == 0)
							{
								m_connection.Close();
			                    Console.WriteLine("doSpcCopyToRemoteDevice:Empty archive due to archiving error, abort send operation");
			                    updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));
                    			m_workerThreads.Remove(Thread.CurrentThread);
								return;
							}
							// preview index file
							(m_deviceMode as Seldelio.Comm.IParameterMode).writeBinaryFileWithProgress(args.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".scco.preview.index" + ":" + toBeTransfered.MethodType, buffer, OnProgressCallBackWrite);
						}

					}
					else
					{
						(m_deviceMode as Seldelio.Comm.IParameterMode).writeBinaryFileWithProgress(args.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + toBeTransfered.Extension + ":" + toBeTransfered.MethodType, buffer, OnProgressCallBackWrite);
					}
				}
				catch (Exception ex2)
				{
					// Write failures are classified the same way as connection failures. The
					// completion callback is not called on this path.
					if (DeviceDisconnectedRelatedError(ex2))
					{
						HandleFailedTransfer(true);
					}
					else
					{
						HandleFailedTransfer(false);
					}
                    return;
				}

				Thread.Sleep(1000);

				// Only SPC sends wait for the device to confirm the operation, for example
				// unpacking the archive on the device side.
				if(toBeTransfered.IsSpc)
				{
					opFinished = false;
				}

				// Polls once a second. checkLastOperationStatus returns normally when the device
				// is done. DeviceNotReadyException means it is still busy, and its Message holds
				// the percent as integer text: "40" sets the bar to 40 and the status to "<text>
				// 40%".
				while (!opFinished)
				{
					try
					{
						(m_deviceMode as Seldelio.Comm.IParameterMode).checkLastOperationStatus();
						opFinished = true;
					}
					catch (DeviceNotReadyException ex3)
					{
						numberOfRetrying++;
						string transferOngoing = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_EXTRACTING_TO_REMOTE");
						Console.WriteLine("Device busy !" + ex3.Message);

						if (ProgressBar != null && !ProgressBar.IsDisposed)
						{
							// This method runs on a worker thread, so the progress-bar update is
							// marshalled to the UI thread with Invoke.
							ProgressBar.Invoke(new MethodInvoker(() =>
							{
								ProgressBar.Progress = int.Parse(ex3.Message);
								ProgressBar.Status = transferOngoing;
							}));
						}

						updateTransferState(transferOngoing.PadRight(transferOngoing.Length) + " " + ex3.Message + "%");
						Thread.Sleep(1000);
					}
					catch (CommandNotImplementedException)
					{
						m_connection.Close();
						Console.WriteLine("Command not implemented !");
                        return;
					}
					catch (Exception ex2)
					{
						if (DeviceDisconnectedRelatedError(ex2))
						{
							HandleFailedTransfer(true);
						}
						else
						{
							HandleFailedTransfer(false);
						}
                        return;
					}
				}

				m_connection.Close();

				// BeginInvoke followed right away by EndInvoke blocks this worker until the
				// callback has finished, and rethrows anything the callback throws.
				IAsyncResult r = args.SpcOperationFinishedCallback.BeginInvoke(null, null);
				args.SpcOperationFinishedCallback.EndInvoke(r);
			}
		}

		/// <summary>
		/// Exceptions that mean the link to the device was lost: native errors, explicit
		/// disconnects and corrupt commands. Callers then also clear the remote tree view.
		/// </summary>
		private static bool DeviceDisconnectedRelatedError(Exception e)
		{
			return e is NativeException || e is DeviceDisconnectedException || e is Seldelio.Comm.Exception.CommandCorruptException;
		}

		/// <summary>
		/// Common failure path for both transfer directions. It shows the failure text for one
		/// second, then the text loaded for the key " ". Setting ProgressBar to null lets the
		/// tree-view click handlers respond again. An exception while clearing the tree is logged
		/// and not rethrown.
		/// </summary>
		private void HandleFailedTransfer(bool clearRemoteTreeView)
		{
			m_connection.Close();

			updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SPC_TRANSFER_FAILED"));
			Thread.Sleep(1000);
			updateTransferState(StringLoader.getInstance().LoadString(" "));

			Console.WriteLine("SPC Transfer failed !");

			if (ProgressBar != null && !ProgressBar.IsDisposed)
			{
				// Hiding has to run on the UI thread, because this method is called from worker
				// threads.
				ProgressBar.Invoke(new MethodInvoker(() =>
				{
					ProgressBar.ProgressBarHide();
				}));

				ProgressBar = null;
			}

			try
			{
				if (clearRemoteTreeView)
				{
					ClearRemoteTreeView();
				}
			}
			catch(Exception exc)
			{
				Seldelio.Comm.intern.SimpleLogger.log.WriteLine(exc);
			}
		}

		/// <summary>
		/// Thread body that copies one remote node into m_archiveDirectoryPath. oThreadParameter
		/// must be a SpcTransferDataToLocal, and receiverLock lets only one receive run at a time.
		/// The whole read is repeated while the device throws DeviceNotReadyException, for example
		/// while it is still building an SPC archive. Every retry re-reads all parts from the
		/// start.
		/// </summary>
		private void doSpcCopyFromRemoteDevice(object oThreadParameter)
		{
			lock (receiverLock)
			{
				byte numberOfRetrying = 0;

				Thread.Sleep(1000);

				try
				{
					OpenConnection();
					if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
					{
						m_deviceMode = m_deviceInfo.SMCompactDeviceInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
					}
					else
					{
						m_deviceMode = m_deviceInfo.SMCDeviceInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
					}
				}
				catch (Exception e)
				{
					if (DeviceDisconnectedRelatedError(e))
					{
						HandleFailedTransfer(true);
					}
					else
					{
						HandleFailedTransfer(false);
					}
					return;
				}

				SpcTransferDataToLocal args = (SpcTransferDataToLocal)oThreadParameter;
				Node toBeTransfered = args.SpcToBeTransfered;
				Node transFerDestination = args.SpcTransferePlace;

				Console.WriteLine("SPC : Transfering {0} node", toBeTransfered.Name);

				bool opFinished = false;
				string fileProperty = "";

				while (!opFinished)
				{
					try
					{
						fileProperty = toBeTransfered.IsMedia ? "MED" : (toBeTransfered.IsMeasurement ? "MES" : (toBeTransfered.IsTemplate ? "TEM" : (toBeTransfered.IsSpc ? "SPC" : "NOT")));

						string othersDestination = "";
						// Source folder on the device: grandparent path plus "/" plus the
						// lowercased parent name. SPC nodes keep an empty folder, giving
						// "<loc>:SPC::<name>".
						if (toBeTransfered.IsMedia || toBeTransfered.IsMeasurement || toBeTransfered.IsTemplate)
						{
							othersDestination = toBeTransfered.Parent.Parent.Path + "/"
															+ toBeTransfered.Parent.Name.ToLower();
						}

						// Local target is named after the node in the archive folder, and SPC
						// nodes get ".7z". For a measurement this is the body file, and the
						// companions add their suffixes to it.
						string spcFinalTransferePlace = m_archiveDirectoryPath + "\\" + toBeTransfered.Name;
						if (toBeTransfered.IsSpc)
							spcFinalTransferePlace += ".7z";

						if (toBeTransfered.IsMeasurement)
						{
							byte[] buffer = (m_deviceMode as Seldelio.Comm.IParameterMode).readBinaryFileWithProgress(toBeTransfered.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name, OnProgressCallBackRead);
							FileStream fS = new FileStream(spcFinalTransferePlace, FileMode.Create, FileAccess.Write, FileShare.Read);
							fS.Write(buffer, 0, buffer.Length);

							// Node.Date is in dotted day.month.year form. The dots become slashes
							// to match "dd/MM/yyyy" under the invariant culture. A date in any
							// other form throws, and the general catch below treats that as a
							// failed transfer. The creation time is set only after the stream is
							// closed.
							DateTime dateTime = DateTime.ParseExact(toBeTransfered.Date.Replace(".", "/"), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

							fS.Flush();
							fS.Close();

							System.IO.File.SetCreationTime(spcFinalTransferePlace, dateTime);

							// The companions are read in the same order the send path writes them:
							// .index, .preview, .preview.index.
							buffer = (m_deviceMode as Seldelio.Comm.IParameterMode).readBinaryFileWithProgress(toBeTransfered.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".index", OnProgressCallBackRead);
							FileStream fS2 = new FileStream(spcFinalTransferePlace + ".index", FileMode.Create, FileAccess.Write, FileShare.Read);
							fS2.Write(buffer, 0, buffer.Length);
							fS2.Flush();
							fS2.Close();

							buffer = (m_deviceMode as Seldelio.Comm.IParameterMode).readBinaryFileWithProgress(toBeTransfered.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".preview", OnProgressCallBackRead);
							FileStream fS3 = new FileStream(spcFinalTransferePlace + ".preview", FileMode.Create, FileAccess.Write, FileShare.Read);
							fS3.Write(buffer, 0, buffer.Length);
							fS3.Flush();
							fS3.Close();

							buffer = (m_deviceMode as Seldelio.Comm.IParameterMode).readBinaryFileWithProgress(toBeTransfered.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name + ".preview.index", OnProgressCallBackRead);
							FileStream fS4 = new FileStream(spcFinalTransferePlace + ".preview.index", FileMode.Create, FileAccess.Write, FileShare.Read);
							fS4.Write(buffer, 0, buffer.Length);
							fS4.Flush();
							fS4.Close();

							updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
							Thread.Sleep(1000);
							updateTransferState(StringLoader.getInstance().LoadString(" "));



						}
						else
						{
							// The success status is shown before the file is written to disk. Only
							// media and template files get their creation time set from Node.Date.
							byte[] buffer = (m_deviceMode as Seldelio.Comm.IParameterMode).readBinaryFileWithProgress(toBeTransfered.StorageLocation.ToString() + ":" + fileProperty + ":" + othersDestination + ":" + toBeTransfered.Name, OnProgressCallBackRead);
							updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
							Thread.Sleep(1000);
							updateTransferState(StringLoader.getInstance().LoadString(" "));

							if (toBeTransfered.IsMedia || toBeTransfered.IsTemplate)
							{
								FileStream fS = new FileStream(spcFinalTransferePlace, FileMode.Create, FileAccess.Write, FileShare.Read);
								fS.Write(buffer, 0, buffer.Length);
								DateTime dateTime = DateTime.ParseExact(toBeTransfered.Date.Replace(".", "/"), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
								fS.Flush();
								fS.Close();
								System.IO.File.SetCreationTime(spcFinalTransferePlace, dateTime);
							}
							else
							{
								FileStream fS = new FileStream(spcFinalTransferePlace, FileMode.Create, FileAccess.Write, FileShare.Read);
								fS.Write(buffer, 0, buffer.Length);
								fS.Flush();
								fS.Close();
							}

						}

						// Closes the connection before building the final destination and calling
						// the completion callback.
						m_connection.Close();
						opFinished = true;
						// Final place under m_spcDirectoryPath. A destination with an empty
						// Extension is a folder and gives "Parent\Folder\name". A destination that
						// is a file uses its parent and grandparent instead. For example, a file
						// in "RAM\Media" gives "<spc>\RAM\Media\name". With a null destination or
						// the "NOT" tag, only the directory with a trailing backslash is passed.
						string destination = m_spcDirectoryPath + "\\";
						if(fileProperty == "MED" || fileProperty == "TEM" || fileProperty == "MES")
						{
							if ((Node)null != transFerDestination)
							{
								if (transFerDestination.Extension.Length == 0)
								{
									destination += transFerDestination.Parent.Name + "\\" + transFerDestination.Name + "\\" + toBeTransfered.Name;
								}
								else
								{
									destination += transFerDestination.Parent.Parent.Name + "\\" + transFerDestination.Parent.Name + "\\" + toBeTransfered.Name;
								}
							}
						}
						else if(fileProperty == "SPC")
						{
							destination += toBeTransfered.Name;
						}

						// The callback gets the downloaded file, its final destination and the
						// type tag. EndInvoke waits for the callback to finish.
						IAsyncResult r = args.SpcOperationFinishedCallback.BeginInvoke(spcFinalTransferePlace, destination, fileProperty, null, null);
						args.SpcOperationFinishedCallback.EndInvoke(r);
						return;
					}
					catch (DeviceNotReadyException ex)
					{
						numberOfRetrying++;
						string transferOngoing = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_ARCHIVING_ON_REMOTE");
						Console.WriteLine("SPC archive not ready yet !");

						// Also skips the update while the bar is being disposed, because Invoke on
						// a control in that state can fail.
						if (ProgressBar != null && !ProgressBar.IsDisposed && !ProgressBar.Disposing)
						{
							ProgressBar.Invoke(new MethodInvoker(() =>
							{
								ProgressBar.Progress = int.Parse(ex.Message);
								ProgressBar.Status = transferOngoing;
							}));
						}

						updateTransferState(transferOngoing.PadRight(transferOngoing.Length) + " " + ex.Message + "%");
						Thread.Sleep(1000);
					}
					catch (Exception ex)
					{
						if (DeviceDisconnectedRelatedError(ex))
						{
							HandleFailedTransfer(true);
						}
						else
						{
							HandleFailedTransfer(false);
						}
                        return;
					}
				}
			}
		}

		/// <summary>
		/// .scco and .sccm files open inside the MDI parent. .scct files and any other path that is
		/// not a directory go to the shell with its default verb. If the shell throws a
		/// Win32Exception with that exact ErrorCode, it is called again with the "openas" verb,
		/// which shows the Windows "Open with" choice. Other Win32Exception codes are swallowed.
		/// Directories are ignored.
		/// </summary>
		private void OpenLocalFile(Node localSelectedNode)
		{
			if (m_mdiParent != null)
			{
				if(localSelectedNode != (Node)null)
				{
                    FileInfo localFileInfo = new FileInfo(localSelectedNode.Path);
                    if (localFileInfo.Extension.Contains(".scco") || localFileInfo.Extension.Contains(".sccm"))
                    {
						m_mdiParent.OpenLocalMeasurementFile(localSelectedNode.Path);
                    }
                    else if(localFileInfo.Extension.Contains(".scct"))
					{
						try
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo(localSelectedNode.Path);
                            startInfo.Verb = "";
                            startInfo.UseShellExecute = true;
                            Process.Start(startInfo);
                        }
                        catch (System.ComponentModel.Win32Exception win32Exc)
                        {
                            if (win32Exc.ErrorCode == -2147467259)
                            {
								ProcessStartInfo startInfo = new ProcessStartInfo(localSelectedNode.Path);
                            	startInfo.Verb = "openas";
								startInfo.UseShellExecute = true;
                            	Process.Start(startInfo);
							}
                        }
					}
					else
					{
						if (Directory.Exists(localSelectedNode.Path) == false)
                        {
							try
                            {
                                ProcessStartInfo startInfo = new ProcessStartInfo(localSelectedNode.Path);
                                startInfo.Verb = "";
                                startInfo.UseShellExecute = true;
                                Process.Start(startInfo);
                            }
                            catch (System.ComponentModel.Win32Exception win32Exc)
                            {
                                if (win32Exc.ErrorCode == -2147467259)
                                {
                                    ProcessStartInfo startInfo = new ProcessStartInfo(localSelectedNode.Path);
                                    startInfo.Verb = "openas";
                                    startInfo.UseShellExecute = true;
                                    Process.Start(startInfo);
                                }
                            }
						}
                    }
                }
			}
		}

		/// <summary>
		/// Acts only when the hit lands on a row. Expand-button clicks and empty space are skipped,
		/// so expanding a folder does not also open it. Any exception is shown as a generic
		/// message.
		/// </summary>
		private void TreeListViewLocalData_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (ProgressBar != null)
				{
					return;
				}

				if (sender != null)
				{
					if (((TreeListView)sender).MouseMoveHitTest.HitTestLocation != BrightIdeasSoftware.HitTestLocation.ExpandButton && ((TreeListView)sender).MouseMoveHitTest.HitTestLocation != BrightIdeasSoftware.HitTestLocation.Nothing)
					{
						Node wantedLocalNode = ((TreeListView)sender).SelectedObject as Node;

						if (wantedLocalNode != (Node)null)
						{
							OpenLocalFile(wantedLocalNode);
						}
					}
				}
			}
			catch (Exception)
			{
                MessageBox.Show("Cannot open file");

            }

        }

        /// <summary>
        /// Keys values are cast to char and compared with keyCode. Any character that matches none
        /// of them resets m_lastPressedKey to KEY_NONE.
        /// </summary>
        private void setLastPressedKey(char keyCode)
		{
			switch (keyCode)
			{
				case (char)Keys.Enter:
					m_lastPressedKey = PressedKeyType.KEY_ENTER;
					break;

				case (char)Keys.ControlKey:
					m_lastPressedKey = PressedKeyType.KEY_CTRL;
					break;

				case (char)Keys.ShiftKey:
					m_lastPressedKey = PressedKeyType.KEY_SHIFT;
					break;

				case (char)Keys.Delete:
					m_lastPressedKey = PressedKeyType.KEY_DELETE;
					break;

				default:
					m_lastPressedKey = PressedKeyType.KEY_NONE;
					break;
			}
		}

		/// <summary>
		/// Same hit-test filter as the local double-click handler. The node is opened through
		/// OpenMeasurementFileFromRemoteDevice.
		/// </summary>
		private void TreeListViewRemoteData_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

				if (ProgressBar != null)
				{
					return;
				}

				if (sender != null)
				{
					if (((TreeListView)sender).MouseMoveHitTest.HitTestLocation != BrightIdeasSoftware.HitTestLocation.ExpandButton && ((TreeListView)sender).MouseMoveHitTest.HitTestLocation != BrightIdeasSoftware.HitTestLocation.Nothing)
					{
						Node wantedRemoteNode = ((TreeListView)sender).SelectedObject as Node;

						if (wantedRemoteNode != (Node)null)
						{
							OpenMeasurementFileFromRemoteDevice(wantedRemoteNode);
						}
					}
				}

			}
			catch (Exception)
			{
				MessageBox.Show("Cannot open file");

			}
		}
		

		/// <summary>
		/// The selection is replaced with a copy of the selected remote node, and only Enter opens
		/// it.
		/// </summary>
		private void TreeListViewRemoteData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(((TreeListView)treeListViewRemoteData).SelectedObject != null)
            {
				if (((TreeListView)treeListViewRemoteData).SelectedObject.GetType() == typeof(Node))
				{
					m_remoteSelectedNodes.Clear();
					m_remoteSelectedNodes.Add(new Node(((TreeListView)treeListViewRemoteData).SelectedObject as Node));
				}
            }

			Node wantedRemoteNode = (m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0) ? m_remoteSelectedNodes[0] : null;

			if(wantedRemoteNode!=(Node)null)
			{
				if (e.KeyChar == (char)Keys.Enter)
				{
					OpenMeasurementFileFromRemoteDevice(wantedRemoteNode);
				}
			}

		}

		/// <summary>
		/// On Enter, .scco and .sccm files open in the MDI parent. .scct and .png files go to the
		/// shell with the "edit" verb, and a shell failure shows "Cannot open file". The local list
		/// stores the selected node itself, not a copy.
		/// </summary>
		private void TreeListViewLocalData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (((TreeListView)treeListViewLocalData).SelectedObject != null)
			{
				if (((TreeListView)treeListViewLocalData).SelectedObject.GetType() == typeof(Node))
				{
					m_localSelectedNodes.Clear();
					m_localSelectedNodes.Add(((TreeListView)treeListViewLocalData).SelectedObject as Node);
				}
			}

			Node wantedLocalNode = (m_localSelectedNodes != null && m_localSelectedNodes.Count > 0) ? m_localSelectedNodes[0] : null;

			if ((m_mdiParent != null) && (wantedLocalNode != (Node)null))
			{
				if (e.KeyChar == (char)Keys.Enter)
				{
                    FileInfo localFileInfo = new FileInfo(wantedLocalNode.Path);
                    if (localFileInfo.Extension.Contains(".scco") || localFileInfo.Extension.Contains(".sccm"))
                    {
						m_mdiParent.OpenLocalMeasurementFile(wantedLocalNode.Path);
					}
                    else if(localFileInfo.Extension.Contains(".scct") || localFileInfo.Extension.Contains(".png"))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(wantedLocalNode.Path);
                        startInfo.Verb = "edit";
                        try
                        {
                            Process.Start(startInfo);
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                            MessageBox.Show("Cannot open file");
                        }
					}
                }
			}
		}

		/// <summary>
		/// Rebuilds the remote selection and the remote context-menu states. If remote-to-local
		/// transfer is not enabled, the local selection is cleared and SPC export is disabled.
		/// </summary>
		private void TreeListViewRemoteData_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ProgressBar != null)
			{
				return;
			}

			if (!m_remoteToLocalDeviceTransferEnabled)
			{
				m_localSelectedNodes.Clear();
				buttonExportSpc.Enabled = false;
			}

			m_remoteSelectedNodeIndex = ((TreeListView)treeListViewRemoteData).SelectedIndex;
			remoteRenameToolStripMenuItem.Enabled = false;			// always disabled, not in the spec 
			if (((TreeListView)treeListViewRemoteData).SelectedObject != null && ((TreeListView)treeListViewRemoteData).SelectedObject.GetType() == typeof(Node))
			{
				m_remoteSelectedNodes.Clear();
				m_remoteSelectedNodes.Add(new Node(((TreeListView)treeListViewRemoteData).SelectedObject as Node));

				Node wantedRemoteNode = (m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0) ? m_remoteSelectedNodes[0] : null;

				// For a single node: RAM items other than SPC and all SPC items allow copy and
				// delete but not open. Other storage enables all three only on SMCompact devices,
				// and otherwise leaves the items unchanged. Node types that cannot be transferred
				// disable all three.
				if (wantedRemoteNode.IsSpc || wantedRemoteNode.IsMeasurement || wantedRemoteNode.IsMedia || wantedRemoteNode.IsTemplate)
				{
					if (!wantedRemoteNode.IsSpc && wantedRemoteNode.StorageLocation == StorageLocationType.RAM)
					{
						remoteOpenToolStripMenuItem.Enabled = false;
						remoteCopyToolStripMenuItem.Enabled = true;
						remoteDeleteToolStripMenuItem.Enabled = true;
					}
					else if (wantedRemoteNode.IsSpc)
					{
						remoteOpenToolStripMenuItem.Enabled = false;
						remoteCopyToolStripMenuItem.Enabled = true;
						remoteDeleteToolStripMenuItem.Enabled = true;
					}
					else
					{
						if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
						{
							remoteOpenToolStripMenuItem.Enabled = true;
							remoteCopyToolStripMenuItem.Enabled = true;
							remoteDeleteToolStripMenuItem.Enabled = true;
						}
					}
				}
				else
				{
					remoteOpenToolStripMenuItem.Enabled = false;
					remoteCopyToolStripMenuItem.Enabled = false;
					remoteDeleteToolStripMenuItem.Enabled = false;
				}

				// The RAM item named "standard" (case-insensitive) can never be deleted, even
				// where it was enabled just above.
				if (wantedRemoteNode.Name.ToLower() == "standard" && wantedRemoteNode.StorageLocation == StorageLocationType.RAM)
				{
					remoteDeleteToolStripMenuItem.Enabled = false;
				}

				if (m_remoteToLocalDeviceTransferEnabled)
					remotePasteToolStripMenuItem.Enabled = true;
				else
					remotePasteToolStripMenuItem.Enabled = false;

				// A name containing ".scco" turns Open on again, overriding the storage rules
				// above.
				if (wantedRemoteNode.Name.ToLower().Contains(".scco"))
				{
					remoteOpenToolStripMenuItem.Enabled = true;
				}
			}
			else if (((TreeListView)treeListViewRemoteData).SelectedObjects != null && ((TreeListView)treeListViewRemoteData).SelectedObjects.GetType() == typeof(System.Collections.ArrayList))
			{
				// Multi-selection keeps only nodes that can be transferred. Copy starts disabled
				// and is enabled if at least one such node is found. Delete is only ever enabled
				// here.
				m_remoteSelectedNodes.Clear();

				System.Collections.ArrayList selectedRemoteObjects = ((TreeListView)treeListViewRemoteData).SelectedObjects as System.Collections.ArrayList;

				remoteCopyToolStripMenuItem.Enabled = false;

				foreach (Node remoteNode in selectedRemoteObjects)
				{
					if (remoteNode.IsSpc || remoteNode.IsMeasurement || remoteNode.IsMedia || remoteNode.IsTemplate)
					{
						m_remoteSelectedNodes.Add(remoteNode);

						remoteCopyToolStripMenuItem.Enabled = true;
						remoteDeleteToolStripMenuItem.Enabled = true;
					}
				}
			}
			else
			{
				Console.WriteLine(((TreeListView)treeListViewRemoteData).SelectedObjects.GetType().ToString());
			}

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				remoteDeviceContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
			}
		}

		/// <summary>
		/// Rebuilds the local selection and the local menu states. The remote selection is kept
		/// only while local paste is enabled, so a pending remote copy survives clicks in the local
		/// tree.
		/// </summary>
		private void TreeListViewLocalData_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ProgressBar != null)
			{
				return;
			}

			if (!localPasteToolStripMenuItem.Enabled)
			{
				m_remoteSelectedNodes.Clear();
			}

			m_localSelectedNodeIndex = ((TreeListView)treeListViewLocalData).SelectedIndex;

			if (((TreeListView)treeListViewLocalData).SelectedObject != null && ((TreeListView)treeListViewLocalData).SelectedObject.GetType() == typeof(Node))
			{
				m_localSelectedNodes.Clear();
				buttonExportSpc.Enabled = false;
				m_localSelectedNodes.Add(((TreeListView)treeListViewLocalData).SelectedObject as Node);

				Node wantedLocalNode = (m_localSelectedNodes != null && m_localSelectedNodes.Count > 0) ? m_localSelectedNodes[0] : null;

				DirectoryInfo spcDirectoryInfo = new DirectoryInfo(m_spcDirectoryPath);

				// The SPC root folder (matched by its directory name) and the measurements, media
				// and templates folders cannot be renamed, opened, copied or deleted.
				if (((wantedLocalNode.Name == spcDirectoryInfo.Name) || (wantedLocalNode.Name.ToLower() == "measurements") ||
					(wantedLocalNode.Name.ToLower() == "media") || (wantedLocalNode.Name.ToLower() == "templates")))
				{
					localRenameToolStripMenuItem.Enabled = false;
					localOpenToolStripMenuItem.Enabled = false;
					localCopyToolStripMenuItem.Enabled = false;
					localDeleteToolStripMenuItem.Enabled = false;
				}
				else
				{
					localRenameToolStripMenuItem.Enabled = true;
					localOpenToolStripMenuItem.Enabled = true;
					localCopyToolStripMenuItem.Enabled = true;
					localDeleteToolStripMenuItem.Enabled = true;
				}

				if (wantedLocalNode.IsSpc)
				{
					buttonExportSpc.Enabled = true;
				}
				else
				{
					buttonExportSpc.Enabled = false;
				}
			}
			else if (((TreeListView)treeListViewLocalData).SelectedObjects != null && ((TreeListView)treeListViewLocalData).SelectedObjects.GetType() == typeof(System.Collections.ArrayList))
			{
				m_localSelectedNodes.Clear();
				buttonExportSpc.Enabled = false;

				System.Collections.ArrayList selectedLocalObjects = ((TreeListView)treeListViewLocalData).SelectedObjects as System.Collections.ArrayList;

				// In a multi-selection, the export button ends up following the last node in the
				// list. For example, selecting SPC then media leaves it disabled.
				foreach (Node localNode in selectedLocalObjects)
				{
					if (localNode.IsSpc || localNode.IsMeasurement || localNode.IsMedia || localNode.IsTemplate)
					{
						localCopyToolStripMenuItem.Enabled = true;
						localDeleteToolStripMenuItem.Enabled = true;

						m_localSelectedNodes.Add(localNode);
					}
					
					if (localNode.IsSpc)
					{
						buttonExportSpc.Enabled = true;
					}
					else
					{
						buttonExportSpc.Enabled = false;
					}
				}
			}
			else
			{
				Console.WriteLine(((TreeListView)treeListViewLocalData).SelectedObjects.GetType().ToString());
			}

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{

				// Right-click enables paste when the clipboard holds a file-drop list. It is not
				// disabled here when the clipboard does not.
				if (Clipboard.ContainsFileDropList())
					localPasteToolStripMenuItem.Enabled = true;
				localDeviceContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
			}
		
		}
    }
}
