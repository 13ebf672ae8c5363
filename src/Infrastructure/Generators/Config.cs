/*
 * Attribute that tags config classes with a menu path, a flag for whether many assets may exist,
 * and an OnlyLocator flag that defaults to false; passing default for multiple means false.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class Config : Attribute
    {
        public bool Multiple;
        public bool OnlyLocator;
        public string MenuName;

        public Config(string menuName, bool multiple,  bool onlyLocator = false)
        {
            MenuName = menuName;
            Multiple = multiple;
            OnlyLocator = onlyLocator;
        }
    }
}
