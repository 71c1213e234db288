/*
 * A mutable struct pairing a FIHNHLBHAMPDDEGENDGILMPGHPCAMNAMEEHA value with a ShearWaveStrike,
 * read and written through First and Second; each copy has its own pair.
 */
namespace ShearWaveSamples
{
	using System.Runtime.CompilerServices;

	public struct ValuePair
	{
		private EIFNFCBBMPOFHENLOAEEBNFDKJIHKAKDNGFP.FIHNHLBHAMPDDEGENDGILMPGHPCAMNAMEEHA first;
		private Fennoro.Log.Data.Seismic.ShearWave.ShearWaveStrike second;

		public EIFNFCBBMPOFHENLOAEEBNFDKJIHKAKDNGFP.FIHNHLBHAMPDDEGENDGILMPGHPCAMNAMEEHA First
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return first; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { first = value; }
		}

		public Fennoro.Log.Data.Seismic.ShearWave.ShearWaveStrike Second
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return second; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { second = value; }
		}

		/// <summary>
		/// The this() call zeroes both fields first, so the struct is fully assigned before the
		/// First and Second setters run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValuePair(EIFNFCBBMPOFHENLOAEEBNFDKJIHKAKDNGFP.FIHNHLBHAMPDDEGENDGILMPGHPCAMNAMEEHA firstValue, Fennoro.Log.Data.Seismic.ShearWave.ShearWaveStrike secondValue)
			: this()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
			First = firstValue;
			Second = secondValue;
		}
	}
}
