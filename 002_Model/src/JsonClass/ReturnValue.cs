namespace Model.JsonClass
{
    /// <summary>
    /// Reply of UpLoadPrintBelratorBillServer and UpLoadBtyBcard: "1" saved, "0" not saved, or a message.
    /// </summary>
    public class ReturnValue
    {
        public string ReturnValues { get; set; }
    }
}
