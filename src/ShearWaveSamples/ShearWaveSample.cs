/*
 * Holds one shear-wave sample: an index, an array of values and a ShearWaveStrike, each read and
 * replaced through its own get/set pair.
 */
using Fennoro.Log.Data.Seismic.ShearWave;

namespace ShearWaveSamples {
    public class ShearWaveSample {
        private int index;
        private float[] values;
        private ShearWaveStrike strike;

        /// <summary>
        /// Internal, so only this assembly creates samples; each field is set through its setter.
        /// </summary>
        internal ShearWaveSample(int index, float[] values, ShearWaveStrike strike) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            SetIndex(index);
            SetValues(values);
            SetStrike(strike);
        }

        #region GETTERS & SETTERS
        public int GetIndex() { return index; }
        public void SetIndex(int value) { index = value; }

        /// <summary>
        /// Returns the stored array itself, so changes made to it show in the sample.
        /// </summary>
        public float[] GetValues() { return values; }
        public void SetValues(float[] value) { values = value; }

        public ShearWaveStrike GetStrike() { return strike; }
        public void SetStrike(ShearWaveStrike value) { strike = value; }
        #endregion
    }
}
