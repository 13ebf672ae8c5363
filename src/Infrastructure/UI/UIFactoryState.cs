/*
 * Saved UI state: the panels that were open, which UIFactory opens again on load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    [Serializable]
    public class UIFactoryState
    {
        public static string DefaultPath => Path.Combine(Application.persistentDataPath, "UIFactoryState.json");

        public List<UIPanelType> Opened = new();
    }
}
