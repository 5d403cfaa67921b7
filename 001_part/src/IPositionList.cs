/*
 * Returns a FasterList of positions and a dispatcher with an int payload tied to this list.
 */
using Svelto.DataStructures;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IPositionList
{
	FasterList<Vector3> GetPositions();

	Dispatcher<IPositionList, int> GetPositionsDispatcher();
}
