/// <summary>
/// Masks, unmasks and queries input categories using an int mask, and switches masking as a whole
/// on or off.
/// </summary>
internal interface IUserInputMask
{
	bool IsCategoryMasked(InputMask.UserInputCategory category, int mask);

	void MaskCategory(InputMask.UserInputCategory category, int mask);

	void UnmaskCategory(InputMask.UserInputCategory category, int mask);

	void SetMaskingEnabled(bool enabled);
}
