/*
 * Supplies fade settings for a renderer and its highlight renderer. These cover alpha and scale
 * bounds, start and end times, fade-in, fade-out, speed and delay. Start, end and update each get
 * a dispatcher, and only the minimums, start time, fade-out and delay have setters.
 */
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IRendererSettings
{
	float GetMinAlpha();

	float GetMaxAlpha();

	void SetMinAlpha(float alpha);

	float GetMinScale();

	float GetMaxScale();

	void SetMinScale(float scale);

	Renderer GetRenderer();

	Renderer GetHighlightRenderer();

	float GetStartTime();

	float GetEndTime();

	void SetStartTime(float time);

	float GetFadeIn();

	float GetFadeOut();

	void SetFadeOut(float fadeOut);

	float GetSpeed();

	float GetDelay();

	void SetDelay(float delay);

	Dispatcher<IRendererSettings, int> GetOnStart();

	Dispatcher<IRendererSettings, int> GetOnEnd();

	Dispatcher<IRendererSettings, int> GetOnUpdate();
}
