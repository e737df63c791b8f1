/*
 * Caches one material per shader name, so repeated requests share a single material, and destroys
 * them all on Dispose. Get builds the material the first time a name is requested and returns the
 * cached one after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Assertions;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        private Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);
                // An unknown name throws ArgumentException and nothing is cached, so a later call
                // tries Shader.Find again.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The material is named from the part after the last slash, so Hidden/Post
                // FX/Bloom becomes PostFX - Bloom. With no slash, LastIndexOf gives -1, and the
                // whole name is kept.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }
            return material;
        }

        public void Dispose()
        {
            // Clear all the cached materials and destroy them
            foreach (var material in m_Materials.Values)
                GraphicsUtils.Destroy(material);

            // Clearing after destroying means a later Get builds new materials instead of
            // returning destroyed ones.
            m_Materials.Clear();
        }
    }
}
