/*
 * Supplies the HH editions' archive column names to BasePhoneInterface through the overridden
 * properties, so the shared queries can address product, unit and employee columns by these names.
 * The approval check also looks in a different table for this edition.
 */
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 互恒版 (HHIIOrTop…, HHPuJI…): 档案表的列为 ptypeid/pusercode/pfullname、btypeid/bfullname、etypeid/efullname, 审核人在 InputLevel
    /// </summary>
    public class HHPhoneInterface : BasePhoneInterface
    {
        protected override string PId { get { return "ptypeid"; } }
        protected override string PCode { get { return "pusercode"; } }
        protected override string PName { get { return "pfullname"; } }
        protected override string BId { get { return "btypeid"; } }
        protected override string BName { get { return "bfullname"; } }
        protected override string EId { get { return "etypeid"; } }
        protected override string EName { get { return "efullname"; } }

        /// <summary>
        /// Counts the employee's rows in InputLevel and hands the count to Any, so approval depends
        /// on the employee being listed there.
        /// </summary>
        public override bool GetIfAudit(string DbName, string ETypeID_)
        {
            return Any(DbName, "select count(1) from InputLevel where ETypeID=@e", P("@e", ETypeID_));
        }
    }
}
