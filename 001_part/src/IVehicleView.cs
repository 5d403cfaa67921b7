/*
 * Exposes a vehicle's body, rotor, trail, transform and material, along with its fuel, heat,
 * velocity and control inputs. Only boost and the overheated flag have setters.
 */
using UnityEngine;

internal interface IVehicleView
{
	GameObject GetBody();

	GameObject GetRotor();

	TrailRenderer GetTrail();

	Transform GetTransform();

	Material GetMaterial();

	float GetMaxFuel();

	float GetFuel();

	float GetHeat();

	Vector3 GetVelocity();

	float GetSpeedFactor();

	float GetBoost();

	void SetBoost(float boost);

	bool IsOverheated();

	void SetOverheated(bool overheated);

	float GetThrottle();

	float GetBrake();

	float GetSteering();

	float GetLift();

	float GetDownforce();
}
