/// <summary>
/// Gets and sets an integer count, plus width, height, depth and weight as floats.
/// </summary>
internal interface IStatsProperties
{
	int GetCount();

	void SetCount(int count);

	float GetWidth();

	void SetWidth(float width);

	float GetHeight();

	void SetHeight(float height);

	float GetDepth();

	void SetDepth(float depth);

	float GetWeight();

	void SetWeight(float weight);
}
