/*
 * Runs delegates on the thread that called Initialize, using a hidden form created there as the
 * target for Invoke and BeginInvoke. The Control passed to each extension method is used only to
 * skip the call when that control is disposed or the program is shutting down; the result is then
 * null. When no marshalling is needed the delegate runs directly, and SafeBeginInvoke then returns
 * an already-completed result that EndSafeInvoke unwraps. Initialize must run on the UI thread
 * before any other member is used.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ASPhere {
	public static class Marshaling {
		public delegate object InvokeMethod();

		private static MarshalingForm marshalingForm;

		/// <summary>
		/// Per-thread flag: only the thread that ran Initialize sees true, so SafeInvokeRequired is
		/// true on every other thread.
		/// </summary>
		[ThreadStatic]
		private static bool isUIThread;

		public static Form InvokeForm {
			get { return marshalingForm; }
		}

		public static void Initialize() {
			marshalingForm = new MarshalingForm();
			isUIThread = true;
		}

		public static IAsyncResult SafeBeginInvoke(this Control control, Delegate method, params object[] parameters) {
			if (control == null) {
				throw new ArgumentNullException("control");
			}

			if (marshalingForm.InvokeRequired) {
				// Disposal and shutdown are checked when the delegate runs on the UI thread, not
				// when it is queued.
				return marshalingForm.BeginInvoke(
					new InvokeMethod(
						() => !control.IsDisposed && !Program.ShuttingDown ? method.DynamicInvoke(parameters) : null
					)
				);
			}
			else {
				if (control.IsDisposed || Program.ShuttingDown) {
					return new CompletedAsyncResult(null);
				}
				return new CompletedAsyncResult(method.DynamicInvoke(parameters));
			}
		}

		public static object SafeInvoke(this Control control, Delegate method, params object[] parameters) {
			if (control == null) {
				throw new ArgumentNullException("control");
			}

			if (marshalingForm.InvokeRequired) {
				// Exceptions are caught on the UI thread and rethrown here wrapped in
				// TargetInvocationException, so the failure surfaces on the calling thread with
				// the original as the inner exception.
				Exception exception = null;
				object result = marshalingForm.Invoke(
					new InvokeMethod(
						() => {
							try {
								if (!control.IsDisposed && !Program.ShuttingDown) {
									return method.DynamicInvoke(parameters);
								}
								return null;
							}
							catch (Exception e) {
								exception = e;
								return null;
							}
						}
					)
				);

				if (exception != null) {
					throw new TargetInvocationException(
						string.Format("Exception thrown during SafeInvoke: {0}", exception.Message)
						, exception
					);
				}
				else {
					return result;
				}
			}
			else {
				if (control.IsDisposed || Program.ShuttingDown) {
					return null;
				}
				return method.DynamicInvoke(parameters);
			}
		}

		public static object EndSafeInvoke(this Control control, IAsyncResult asyncResult) {
			if (asyncResult == null) {
				throw new ArgumentNullException("asyncResult");
			}

			CompletedAsyncResult completedResult = asyncResult as CompletedAsyncResult;
			if (completedResult != null) {
				return completedResult.Result;
			}
			else {
				return marshalingForm.EndInvoke(asyncResult);
			}
		}

		public static bool SafeInvokeRequired(this Control control) {
			return !isUIThread;
		}

		internal class CompletedAsyncResult : IAsyncResult {
			/// <summary>
			/// One signalled event shared by all completed results, created on first use.
			/// </summary>
			private static System.Threading.WaitHandle asyncWaitHandle;

			object result;

			public CompletedAsyncResult(object result) {
				this.result = result;
			}

			public object Result {
				get { return result; }
			}

			public object AsyncState {
				get { return null; }
			}

			public System.Threading.WaitHandle AsyncWaitHandle {
				get {
					if (asyncWaitHandle == null) {
						asyncWaitHandle = new System.Threading.ManualResetEvent(true);
					}
					return asyncWaitHandle;
				}
			}

			public bool CompletedSynchronously {
				get { return true; }
			}

			public bool IsCompleted {
				get { return true; }
			}
		}

		internal sealed class MarshalingForm : Form {
			internal MarshalingForm() {
				// Creating the handle at once ties the form to the current thread and lets Invoke
				// work although the form is never shown.
				this.CreateHandle();
			}

			protected override CreateParams CreateParams {
				get {
					CreateParams result = base.CreateParams;
					// message-only window (HWND_MESSAGE) on NT platforms
					if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
						result.Parent = new IntPtr(-3);
					}
					return result;
				}
			}

			/// <summary>
			/// Left empty so the form can never become visible.
			/// </summary>
			protected override void SetVisibleCore(bool value) {
			}

			protected override void OnLayout(LayoutEventArgs levent) {
				// prevent (possibly) HUGE delegate chain.
			}

			protected override void OnSizeChanged(EventArgs e) {
				// also prevent (possibly) huge delegate chain.
			}

			protected override void WndProc(ref Message m) {
				base.WndProc(ref m);
			}
		}
	}
}
