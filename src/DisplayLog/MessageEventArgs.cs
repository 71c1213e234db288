/*
 * Carries one text message as event data; both constructors run the same static call before doing
 * anything else.
 */
using System;
using System.Security;
using System.Windows.Forms;

namespace DisplayLog {
	public class MessageEventArgs : EventArgs {
		/// <summary>
		/// Public writable field, so any handler can read or replace the text after construction.
		/// </summary>
		public string Message;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MessageEventArgs(string message) {
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
			// Stored as given, with no check, so a null message stays null.
			Message = message;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private MessageEventArgs() {
			// Only this class can call this constructor; it leaves Message null.
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
		}

	}
}
