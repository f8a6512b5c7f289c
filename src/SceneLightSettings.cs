/*
 * Asset holding a scene's ambient lighting mode, its flat or three-colour ambient values, and
 * whether fog is on.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class SceneLightSettings : ScriptableObject 
{

    public AmbientMode ambientMode;

    [Header("Flat Color Mode")]
    public Color ambientFlatColor;

    [Header("Tri Color Mode")]
    public Color skyColor;
    public Color equatorColor;
    public Color groundColor;
    [Header("Fog")]
    public bool isFogEnabled;

}
