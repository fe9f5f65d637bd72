/*
 * Pairs one enum value with the text that EnumRadioGroup puts on that value's button; the enum
 * value is fixed at construction, while the label can be replaced.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class EnumRadioGroupSupportedValue<TEnum> where TEnum : struct
    {
        #region Fields
        private readonly TEnum _enumValue;
        #endregion

        #region Constructors and Destructor
        public EnumRadioGroupSupportedValue(TEnum enumValue, string labelResource)
        {
            this._enumValue = enumValue;
            this.LabelResource = labelResource;
        }
        #endregion

        #region Properties
        public TEnum EnumValue
        {
            get { return this._enumValue; }
        }

        public string LabelResource { get; set; }
        #endregion
    }
}
