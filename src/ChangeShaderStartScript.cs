/*
 * On start, swaps this object's MeshRenderer material shader for the shader named newShaderName.
 */
using UnityEngine;

public class ChangeShaderStartScript : MonoBehaviour
{
    public string newShaderName;

    void Start()
    {
        if (newShaderName != null)
        {
            GetComponent<MeshRenderer>().material.shader = Shader.Find(newShaderName);
        }
    }
}
