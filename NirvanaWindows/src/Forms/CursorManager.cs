/*
 * Shows a wait cursor only after a short delay by starting a background thread that sleeps and
 * then sets the cursor while its input is attached to the calling thread. ClearWaitCursor aborts
 * that thread and restores the cursor saved when waiting began. The thread, the caller's thread id
 * and the saved cursor are shared across calls.
 */
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Nirvana.Windows.Forms
{
	sealed class CursorManager
	{
		/// <summary>
		/// If ClearWaitCursor runs within these 250 ms, the thread is aborted while still sleeping,
		/// so short operations never show the cursor.
		/// </summary>
		const int _cursorDelayMs = 250;

		Thread _cursorThread;
		uint _mainThreadId;
		System.Windows.Forms.Cursor _previousCursor;

		[DllImport( "User32.dll" )]
		static extern uint AttachThreadInput( uint attachTo, uint attachFrom, bool attach );

		[DllImport( "KERNEL32.DLL" )]
		static extern uint GetCurrentThreadId();

		public static CursorManager Instance
		{
			get
			{
				return Nested._instance;
			}
		}

		private class Nested
		{
			static internal readonly CursorManager _instance = new CursorManager();
		}

		public static void SetWaitCursor()
		{
			Instance.InternalSetWaitCursor();
		}

		public static void ClearWaitCursor()
		{
			Instance.InternalClearWaitCursor();
		}

		private void InternalSetWaitCursor()
		{
			// A repeated call while the thread exists does nothing, so the first saved cursor is
			// kept.
			if ( _cursorThread == null )
			{
				_previousCursor = System.Windows.Forms.Cursor.Current;

				try { _mainThreadId = GetCurrentThreadId(); }
				catch ( System.Exception ex ) when ( ex is System.EntryPointNotFoundException || ex is System.DllNotFoundException )
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; // no kernel32/user32 (Mono): at once, on this thread
					return;
				}

				_cursorThread = new Thread(
					new ThreadStart( SetWaitCursorThreadMain ) );

				_cursorThread.IsBackground = true;
				_cursorThread.Start();
			}
		}

		private void InternalClearWaitCursor()
		{
			if ( _cursorThread != null )
			{
				_cursorThread.Abort();
				_cursorThread.Join();
				_cursorThread = null;
			}

			// With nothing saved, such as a clear without a set, the default cursor is used.
			System.Windows.Forms.Cursor.Current = _previousCursor ?? System.Windows.Forms.Cursors.Default;
			_previousCursor = null;
		}

		private void SetWaitCursorThreadMain()
		{
			Thread.Sleep( _cursorDelayMs );

			uint threadId = GetCurrentThreadId();

			// Attaching input to the calling thread lets the cursor set here apply to it.
			AttachThreadInput( threadId, _mainThreadId, true );
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
			finally
			{
				AttachThreadInput( threadId, _mainThreadId, false );
			}
		}
	}
}
