/*
 * Two entities with the same seven string properties, one for a registration row and one for a
 * dealer registration row. IsStop, RegisterUsercount and both times are all text.
 */
namespace Model
{
    /// <summary>
    /// Belrator_Register:实体类 (the registration row that Belrator_Data.Update writes)
    /// </summary>
    public class Belrator_Register
    {
        public string IsStop { get; set; }
        public string Pchardware { get; set; }
        public string RegisterEndTime { get; set; }
        public string RegisterHardWareInfo { get; set; }
        public string RegisterTime { get; set; }
        public string RegisterUsercount { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Belrator_DealersRegister:实体类 (the dealer registration row that Belrator_DelarsRegister.Update writes)
    /// </summary>
    public class Belrator_DealersRegister
    {
        /// <summary>
        /// This Model.Belrator_DealersRegister has the same name as the
        /// BLL.Interface.Belrator_DealersRegister class, so code that imports both namespaces must
        /// qualify it.
        /// </summary>
        public string IsStop { get; set; }
        public string Pchardware { get; set; }
        public string RegisterEndTime { get; set; }
        public string RegisterHardWareInfo { get; set; }
        public string RegisterTime { get; set; }
        public string RegisterUsercount { get; set; }
        public string Type { get; set; }
    }
}
