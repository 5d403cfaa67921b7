/// <summary>
/// Eight independent boolean options, Option1 through Option8. Each option has its own getter and
/// setter pair, and the interface imposes no link between them.
/// </summary>
internal interface IFlagSet
{
	bool IsOption1();

	void SetOption1(bool value);

	bool IsOption2();

	void SetOption2(bool value);

	bool IsOption3();

	void SetOption3(bool value);

	bool IsOption4();

	void SetOption4(bool value);

	bool IsOption5();

	void SetOption5(bool value);

	bool IsOption6();

	void SetOption6(bool value);

	bool IsOption7();

	void SetOption7(bool value);

	bool IsOption8();

	void SetOption8(bool value);
}
