/*
 * Robot component declaring a traveled path of grid positions and a current movement algorithm;
 * Action and Move have empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modular.Game.Robot
{
    public class Robot : MonoBehaviour
    {
        private List<Vector3Int> _traveledPath;
        private IAlgorithm _currentAlgorithm;

        private void Action()
        {

        }

        private void Move(Vector3Int direction)
        {

        }
    }
}
