/*
 * Keeps a serialized list of Shader references on a component.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LORSAFEN.Util
{
    public class GatherShader : MonoBehaviour
    {
        [SerializeField]
        private List<Shader> mShaderList;

    }
}
