using ObneLin.Entities;

namespace ObneLin.Records
{
    /// <summary>
    /// This record holds information about one of the bolt layout at the end of a connection.
    /// </summary>
    public class StruCntEndBoltgridBmLeftRec : StruCntEndBoltgridAISCRec
    {

        /// <summary>keyword "END_BOLTGRID_BEAM_LEFT" </summary>
        public override string KeyWord { get { return "END_BOLTGRID_BEAM_LEFT"; } }


        /// <summary>
        /// Same fields and version as the base record; only the keyword differs, so the layout can
        /// be told apart for the left beam.
        /// </summary>
        public StruCntEndBoltgridBmLeftRec()
            : base()
        {
        }
    }
}
