// Stand-in for Unity's UI (not Unity's code): Text, and Button with the taps that the player routes to
// it (Unity's event system and the inspector's click lists are not part of this project).
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public Action onClick, onPointerDown, onPointerUp;
    }
}

// Only declared: the scripts name these namespaces and use nothing from them.
namespace UnityEngine.SceneManagement
{
}

namespace GoogleMobileAds.Api
{
}
