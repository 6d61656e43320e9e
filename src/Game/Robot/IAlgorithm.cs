/*
 * Contract for choosing a robot's next grid position.
 */
using UnityEngine;

namespace Modular.Game.Robot
{
    public interface IAlgorithm
    {
        public Vector3Int NextPosition(Robot robot);
    }
}
