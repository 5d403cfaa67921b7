/*
 * Presents a minimap through an attached MinimapView. It shows or hides the map, sets zoom,
 * bounds, texture and camera, and manages markers by id. It can also recenter the view, lock
 * rotation and refresh, and its zoom listeners take a float.
 */
using System;
using Simulation;
using UnityEngine;

internal interface IMinimapPresenter
{
	void Attach(MinimapView view);

	void Show();

	void Hide();

	void SetZoom(float zoom);

	void AddZoomListener(Action<float> listener);

	void RemoveZoomListener(Action<float> listener);

	void SetBounds(Vector3 min, Vector3 max);

	void SetTexture(Texture texture);

	void SetMarkerVisible(bool visible, int markerId);

	bool IsMarkerVisible(int markerId);

	void SetCamera(SimulationCamera camera);

	void ShowMarker(Vector3 position, int markerId);

	void PlaceMarker(Vector3 position, bool visible);

	void MoveCenter(Vector3 center);

	void SetRotationLocked(bool locked);

	void Refresh();
}
