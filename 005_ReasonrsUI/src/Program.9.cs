#region

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason;
using static Reason.rsEngine.Crypto;
using static Reason.rsEngine.Manager;
using static Reason.rsEngine.Utilities.ArrayUtils;
using static Reason.rsEngine.Utilities.ProcessesUtils;
using static Reason.rsEngine.Utilities.NativeMethods;
using static Reason.rsEngine.Utilities.ReferenceTypesUtils;
using static Reason.rsEngine.Utilities.StreamReaderUtils;
using static Reason.rsEngine.Utilities.StringUtils;
using static Reason.rsEngine.Utilities.SystemUtils;
using static Reason.rsUI.frmMain;
using static System.AppDomain;
using static System.Int32;
using static System.IntPtr;
using static System.Reflection.Assembly;
using static System.String;
using static System.StringComparison;
using static System.Threading.Thread;
using static System.Windows.Forms.Application;
using static System.Windows.Forms.DialogResult;
using static System.Windows.Forms.FormWindowState;
using static System.Windows.Forms.MessageBox;
using static System.Windows.Forms.MessageBoxButtons;
using static System.Windows.Forms.MessageBoxIcon;
using static System.Windows.Forms.SystemInformation;
using static Microsoft.Win32.Registry;
using static System.Environment;
using static System.Environment.SpecialFolder;
using static System.IO.File;
using static System.IO.Path;

#endregion

namespace Reason.rsUI
{
	static partial class Program
	{
		#region Functions

		#region showModalDialog
		/// <summary>
		/// Without setting a owner window this function could cause automatically ownerless windows to be minimized under certain circumstances.
		/// To make sure a suitable owner is set we test several scenarios and return all the way back to the root dialog to set the appropriate
		/// owner for modal and non-modal windows.
		/// </summary>
		/// <param name="obj">The System.Windows.Froms.Form object to be shown.</param>
		/// <param name="owner">The owner relative to the root dialog which is null for all the root dialogs.</param>
		/// <param name="tempAutoClosePause">
		/// Specify if the pause time should be added to the total pause time of the
		/// skin IAutoCloseState interface before and subseqentlty reduced once the modal window is closed.
		/// </param>
		/// <param name="repositionToCenter">
		/// Set the location of the form to a centered position if true. Should be true for all
		/// downstream modal calls and false for the modal calls capable to initiated by the user.
		/// </param>
		/// <param name="rootOwnerFromMainForm">Specify if the root window should originate from the main window. if false it should originate from a custom owner..</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult showModalDialog(object obj,
													 object owner = null,
													 bool tempAutoClosePause = false,
													 bool repositionToCenter = true,
													 bool rootOwnerFromMainForm = true)
		{
			// Abort is what callers get when showing the form throws; every failure is logged and
			// swallowed, never rethrown.
			DialogResult result = Abort;
			MethodInvoker mi = null;

			var ownerWindow = (IWin32Window)owner;

			try
			{
				if (ownerWindow == null) // If not owner was specified
				{
					try
					{
						if (ofrmMain is not null) // For every downstream modal window we need to grab a "root" for the ownership tree
						{
							if (ofrmMain.InvokeRequired) // If main windows isn't available for use by the main thread
							{
								// When the main window belongs to another thread, the owner is
								// read through Invoke instead of touching the form off its thread.
								ofrmMain.Invoke(mi = () => { ownerWindow = ofrmMain; });
							}
							else if (ofrmMain.Created || ofrmMain.IsHandleCreated) // Preventing ObjectDisposedException "Cannot access a disposed object."
							{
								ownerWindow = ofrmMain;
							}
						}
					}
					catch (Exception ex)
					{
						logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "00",
								ex);
					}
				}

				if (tempAutoClosePause)
				{
					// To prevent the current window from auto-closing while waiting for the user to close this window.
					IncreaseAutoClosePause(obj, true);
				}

				// Only the main window as owner goes through its own showModalDialog; any other
				// owner goes through showDialog with that owner.
				if (ownerWindow is frmMain)
				{
					// If form is the main window we reapppear it at the main screen and let its content render
					try
					{
						if (ofrmMain.Visible == false) // Asssure window will be able to update and trigger graphical effects
						{
							// A hidden main window cannot render the dialog's owner content, so
							// the current feature is reloaded before showing it.
							LoadFeature(ofrmMain.LoadedFeature, ofrmMain.LoadedFeatureArgs);
						}

						if (ofrmMain.WindowState == Minimized) // Wake up main window
						{
							if (ofrmMain.InvokeRequired)
							{
								ofrmMain.Invoke(mi = () => { ofrmMain.WindowState = Normal; });
							}
							else
							{
								ofrmMain.WindowState = Normal;
							}
						}
					}
					catch (Exception ex)
					{
						logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "01",
								ex);
					}

					if (ofrmMain.InvokeRequired)
					{
						// Bringing to front in case main windows is behind other applications
						ofrmMain.Invoke(mi = () => { ofrmMain.BringToFront(); });
					}
					else
					{
						ofrmMain.BringToFront();
					}

					if (repositionToCenter)
					{
						// Setting loaded window position to center of owner
						setStartPosition(obj, FormStartPosition.CenterParent);
					}

					// Keep using Invoke instead of InvokeAsyc since owner is the main window
					result = ofrmMain.showModalDialog(obj, rootOwnerFromMainForm);
				}
				else if (ownerWindow == null)
				{
					// Centering non-modal/modal on screen (not main window)
					if (repositionToCenter)
					{
						setStartPosition(obj, FormStartPosition.CenterScreen);
					}

					result = showDialog(obj);
				}
				else
				{
					// ofrmMain is used without a null check; with a custom owner and no main
					// window this throws and the result stays Abort.
					if (ofrmMain.InvokeRequired)
					{
						ofrmMain.Invoke(mi = () => { ofrmMain.BringToFront(); });
					}
					else
					{
						ofrmMain.BringToFront();
					}

					// Setting loaded window to center of owner
					if (repositionToCenter)
					{
						setStartPosition(obj, FormStartPosition.CenterParent);
					}

					result = showDialog(obj, ownerWindow);
				}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "02", ex);
			}

			return result;
		}
		#endregion showModalDialog

		#region showRegisterRequired
		/// <summary>
		/// Functions creates a nagging window that the method has been called outside of the subscription limit.
		/// </summary>
		/// <param name="obj">Owner of the nagging window.</param>
		/// <param name="source">Stackframe method name of caller.</param>
		/// <param name="feature">The feature that was not allowed to be used.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool showRegisterRequired(object obj, string source, frmMain.Features feature)
		{
			var oResult = false;

			try
			{
				DialogResult result = Ignore;

				frmRegisteredRequired frmReg = new(source, feature);

				try
				{
					// To prevent the current window from auto-closing while waiting for the user to make a selection.
					if (obj is frmMain) ofrmMain.PauseHideModalOverlay = true;
					// Always routed through showModalDialog so the nag window gets the main window
					// as root owner when no owner is passed.
					result = showModalDialog(frmReg, obj, false, true, true);

					if (result == DialogResult.OK)
					{
						// Bring the user to the page to enter there registration key.
						if (obj is frmMain) ofrmMain.PauseHideModalOverlay = false;
						// The browser is opened before the activation dialog so the user can get a
						// key while the dialog waits for it.
						startProcess(false, _webUri, feature.ToString());
						frmSubscriptionActivate frmSu = new();

						try
						{
							// rootOwnerFromMainForm is false here, so this second dialog is not
							// rooted at the main window the way the nag window is.
							showModalDialog(frmSu, obj, false, true, false);
						}
						finally
						{
							if (frmSu != null) Dispose(frmSu);
						}
					}
				}
				finally
				{
					if (frmReg != null) Dispose(frmReg);
				}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "03", ex);
			}
			finally
			{
				// Runs on every path, including exceptions, so the overlay is never left paused
				// after the dialogs close.
				if (obj is frmMain) ofrmMain.PauseHideModalOverlay = false;
				if (obj is frmMain) ActivateMainWindow(ofrmMain);
			}

			return oResult;
		}

		#endregion showRegisterRequired

		#region canAccessInternet
		/// <summary>
		/// Checks whether the main window is shown and allows internet access.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool canAccessInternet()
		{
			var oResult = false;

			try
			{
				if (ofrmMain != null && ofrmMain.Visible)
				{
					if (ofrmMain.InternetAccessOverride)
					{
						oResult = true;
					}
				}
			}
			catch
			{
			}

			return oResult;
		}
		#endregion

		#region isArray
		/// <summary>
		/// Check to see if an object is null or an empty array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool isArray(object obj)
		{
			var oResult = false;
			// Null counts as empty, so this returns true for null as well as for a zero-length
			// array.
			if (obj == null) return true;

			try
			{
				// A non-array object fails the cast, gets logged, and yields false.
				if (((Array)obj).Length == 0) oResult = true;
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "04",
						ex);
			}

			return oResult;
		}
		#endregion

		#region contains
		/// <summary>
		/// Determines whether any string of an array starts with input.
		/// </summary>
		/// <param name="input">Text expected at the start of at least one of the elements.</param>
		/// <param name="obj">The string array to search.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool contains(object input, object obj)
		{
			var oResult = false;

			if (obj == null) return false;

			try
			{
				// Elements are compared with StartsWith using OrdinalIgnoreCase, so "ab" matches
				// "ABC"; an empty input matches every element.
				if (((Array)obj).Length > 0)
					foreach (var element in (string[])obj)
						if (element.StartsWith((string)input, OrdinalIgnoreCase))
						{
							oResult = true;
							break;
						}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "05",
						Format(FormatArgs, input), ex);
			}

			return oResult;
		}
		#endregion

		#region after
		/// <summary>
		/// Extracts the substring after input.
		/// </summary>
		/// <param name="input">Text expected at the start of at least one of the elements.</param>
		/// <param name="obj">The string array to search.</param>
		/// <returns>Remainder of the first element that starts with input.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string extractTextAfterWord(object input, object obj)
		{
			string oResult = "", element = default;

			if (obj == null)
				return oResult;

			try
			{
				if (((Array)obj).Length > 0)
					foreach (var element2 in (string[])obj)
					{
						element = element2;

						// An empty input is rejected here, unlike in contains, so it never matches
						// and the result stays "".
						if (element.StartsWith((string)input, OrdinalIgnoreCase) && (string)input != "")
						{
							// Example: input "key=" and element "key=42" give "42"; only the first
							// matching element is used.
							oResult = element.ToString().Substring(((string)input).Length,
																	element.Length - ((string)input).Length);
							break;
						}
					}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "06",
						Format(FormatArgs, input), ex);
			}

			return oResult;
		}
		#endregion

		#region NotifyOfOtherInstance
		/// <summary>
		/// Sends a message to the window of the instance that is already running.
		/// </summary>
		/// <param name="obj">The message to send.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool NotifyOfOtherInstance(object obj)
		{
			var oResult = true;
			int sendResult = 0;

			try
			{
				if (Reason.rsEngine.Manager.DebugMode) logInfo(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, Format("{0}", obj));
				// The running copy is found by its window title, so it has to create a window
				// titled constApplicationId for this to work.
				var clientWindow = FindWindowW(null, constApplicationId);

				if (clientWindow != Zero)
				{
					GenericCopyStruct memStruct;
					memStruct.Message = (string)obj;

					// The message travels inside a struct marshalled into unmanaged memory, and
					// cbData tells the receiver how many bytes to copy.
					var byteSize = Marshal.SizeOf(memStruct);
					var buffer = Marshal.AllocHGlobal(byteSize);

					try
					{
						// The final true frees any earlier contents of the buffer; this applies to
						// memory that was just allocated.
						Marshal.StructureToPtr(memStruct, buffer, true);
						COPYDATASTRUCT cdata = new();
						cdata.cbData = byteSize;
						cdata.lpData = buffer;
						// Waits at most 5000 ms for the other window; a timeout or failure is not
						// checked, so oResult stays true once the window was found.
						SendMessageTimeout(clientWindow, WM_COPYDATA, Zero, ref cdata, 1, 5000, ref sendResult);
					}
					catch (Exception ex)
					{
						logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "08",
								ex);
					}
					finally
					{
						// The buffer is freed only after SendMessageTimeout returns, because
						// WM_COPYDATA requires the data to stay valid until the receiver has
						// handled it.
						Marshal.FreeHGlobal(buffer);
					}
				}
				else
				{
					logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "09",
							new Exception("Client window wasn't found."));
					oResult = false;
				}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "10", ex);
			}

			return oResult;
		}
		#endregion

		#region inUIAperture
		/// <summary>
		/// True only on the thread recorded as MainThreadId, which is the thread allowed to touch
		/// forms directly.
		/// </summary>
		internal static bool inUIAperture => MainThreadId == CurrentThread.ManagedThreadId;
		#endregion

		#region logIndividualMethod
		/// <summary>
		/// Logs an unhandled exception of the application domain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void logIndividualMethod(object nil, object obj)
		{
			try
			{
				// Assumes ExceptionObject is an Exception; any other object makes the cast throw,
				// and the empty catch hides it.
				if (Reason.rsEngine.Manager.DebugMode) logInfo(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, Format("{0}", ((UnhandledExceptionEventArgs)obj).ExceptionObject.ToString()));
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "11",
						(Exception)((UnhandledExceptionEventArgs)obj).ExceptionObject);
			}
			catch
			{
			}
		}
		#endregion

		#region rejectIndividualMethod
		/// <summary>
		/// Logs an unhandled exception of a user interface thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void rejectIndividualMethod(object nil, object obj)
		{
			try
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "12",
						((ThreadExceptionEventArgs)obj).Exception);
			}
			catch
			{
			}
		}
		#endregion

		#region instanceAlreadyRunning
		/// <summary>
		/// Determines whether another process of this executable is running.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool instanceAlreadyRunning()
		{
			var isAlready = false;

			try
			{
				var pID = getPIDsFromFilePath(ApplicationPathWithEXE);

				// Assumes the list includes this process too, so more than one PID is needed
				// before any other copy can be counted.
				if (pID != null)
					if (pID.Count > 1)
					{
						var currentProcID = System.Diagnostics.Process.GetCurrentProcess().Id;

						foreach (var id in pID)
							if (id != currentProcID)
							{
								isAlready = true;
								break;
							}
					}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "13", ex);
			}

			return isAlready;
		}

		#endregion

		#region processLocalizeUri
		/// <summary>
		/// Sets the localized uri when localization is enabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void processLocalizeUri()
		{
			try
			{
				if (_localizeUri)
				{
					setLocalizedUri(_translateUri);
				}
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "14", ex);
			}
		}
		#endregion

		#region readWriteToDevnull
		/// <summary>
		/// Runs OpenDevnull on a background thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void readWriteToDevnull()
		{
			Thread startThread = default;

			try
			{
				startThread = new Thread(OpenDevnull);
				// A background thread, so it never keeps the process alive when the UI exits.
				startThread.IsBackground = true;
				startThread.Start();
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "15", ex);
			}
		}
		#endregion

		#region closeLoadingForm
		/// <summary>
		/// Hides, closes and disposes the loading window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void closeLoadingForm()
		{
			MethodInvoker mi = null;

			try
			{
				if (Reason.rsEngine.Manager.DebugMode) logInfo(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "Closing loading window.");

				if (ofrmLoading == null)
					return;

				// A form that is already disposed only has its reference cleared; calling Hide on
				// it would throw ObjectDisposedException.
				if (ofrmLoading.IsDisposed)
				{
					ofrmLoading = null;
					return;
				}

				if (ofrmLoading.InvokeRequired)
				{
					// Hide, Close and Dispose must run on the thread that created the loading
					// form, so they are marshalled there with Invoke.
					ofrmLoading.Invoke(mi = () =>
					{
						ofrmLoading.Hide();
						ofrmLoading.Close();
						ofrmLoading.Dispose();
						// Cleared last so that a later call returns early instead of closing the
						// form a second time.
						ofrmLoading = null;
					});
				}
				else
				{
					ofrmLoading.Hide();
					ofrmLoading.Close();
					ofrmLoading.Dispose();
					ofrmLoading = null;
				}

				if (Reason.rsEngine.Manager.DebugMode) logInfo(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "Loading window closed.");
			}
			catch (Exception ex)
			{
				logError(MethodBase.GetCurrentMethod().ReflectedType, MethodInfo.GetCurrentMethod().Name, "16", ex);
			}
		}
		#endregion
		#endregion
	}
}
