/*
 * Immutable record of a resource's name, sprite and integer value, all set once in the
 * constructor.
 */
using UnityEngine;

namespace Modular.Game.Economy
{
    public class Resource
    {
        public string Name { get; }
        public Sprite Sprite { get; }
        public int Value { get; }

        public Resource(string name, Sprite sprite, int value)
        {
            Name = name;
            Sprite = sprite;
            Value = value;
        }
    }
}
