/*
 * Settings manager component with no members.
 */
using Modular.Data;
using Modular.Scriptables;
using Modular.Utils;
using Unity.Mathematics;
using UnityEngine;

namespace Modular.Managers
{
    public class SettingsManager : MonoBehaviour
    {
    }
}
