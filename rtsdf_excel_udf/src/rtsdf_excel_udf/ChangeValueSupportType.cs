namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Which revisions of already reported study values a cell follows (see
        /// RtsdfSubscription.OnChangeValue); a study that sets nothing follows none.
        /// </summary>
        public enum ChangeValueSupportType
        {
            NoSupport = 0,
            AllowLastLag,
            AllowAnyLag
        }
    }
}
