/*
 * Attribute that tags the scene id enum, like Config tags config classes.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class SceneIdEnum : Attribute
    {
    }
}
