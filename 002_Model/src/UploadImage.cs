namespace Model
{
    /// <summary>
    /// UploadImage:实体类 (table Belrator_UpLoadImage, one upload of photos)
    /// </summary>
    public class UploadImage
    {
        public string Address { get; set; }
        public string BillDate { get; set; }
        public string BillID { get; set; }
        public string BtypeID { get; set; }
        public string Comment { get; set; }
        public string DeviceID { get; set; }
        public string ETypeID { get; set; }
        public string GPS { get; set; }
    }

    /// <summary>
    /// UploadImage_list:实体类 (table Belrator_UpLoadImage_list, one photo of an upload)
    /// </summary>
    public class UploadImage_list
    {
        public string BillID { get; set; }
        public string Comment { get; set; }
        public int Detailrowid { get; set; }
        public int ImageTypeid { get; set; }
        public string ImgIn { get; set; }
        public int Times { get; set; }
    }
}
