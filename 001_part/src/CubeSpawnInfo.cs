/*
 * Carries the game object, cube definition handle and render data for one cube spawn, all set
 * together by the constructor.
 */
using UnityEngine;

internal struct CubeSpawnInfo
{
    public GameObject gameObject;
    public ComponentHandle cubeDefinition;
    public CubeRenderData renderData;

    public CubeSpawnInfo(GameObject gameObject, ComponentHandle cubeDefinition, CubeRenderData renderData)
    {
        this.gameObject = gameObject;
        this.cubeDefinition = cubeDefinition;
        this.renderData = renderData;
    }
}
