using UnityEngine;

namespace Modular.Game.Robot
{
    /// <summary>
    /// Targets the cell one unit ahead along the robot's local up direction.
    /// </summary>
    public class StraightAlgorithm : IAlgorithm
    {
        public Vector3Int NextPosition(Robot robot)
        {
            var currentPosition = robot.transform.position + robot.transform.up * 1f;
            // The cast truncates toward zero, so negative coordinates round up, for example -0.5
            // becomes 0.
            return new Vector3Int((int)currentPosition.x, (int)currentPosition.y, 0);
        }
    }
}
