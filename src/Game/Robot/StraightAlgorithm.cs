/*
 * Returns the grid cell one unit ahead along the robot's up direction, flooring x and y and
 * setting z to 0; from (2.5, 3.2) facing up it gives (2, 4).
 */
using UnityEngine;

namespace Modular.Game.Robot
{
    public class StraightAlgorithm : IAlgorithm
    {
        public Vector3Int NextPosition(Robot robot)
        {
            var targetPosition = robot.transform.position + robot.transform.up * 1f;
            return new Vector3Int(Mathf.FloorToInt(targetPosition.x), Mathf.FloorToInt(targetPosition.y), 0);
        }
    }
}
