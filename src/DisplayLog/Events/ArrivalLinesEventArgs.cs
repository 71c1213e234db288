/*
 * Event arguments that hand subscribers a read-only view of a list of shear-wave arrival point
 * collections.
 */
using Fennoro.Log.Data.Seismic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace DisplayLog.Events
{
	public class ArrivalLinesEventArgs : EventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ArrivalLinesEventArgs(IList<ShearWaveArrivalPointCollection> arrivalLines)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
			// This wraps the caller's list rather than copying it, so later edits to that list
			// still show through, and a null list throws ArgumentNullException.
			this.ArrivalLines = new ReadOnlyCollection<ShearWaveArrivalPointCollection>(arrivalLines);
		}

		public readonly IReadOnlyCollection<ShearWaveArrivalPointCollection> ArrivalLines;
	}
}
