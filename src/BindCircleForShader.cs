/*
 * Each frame, maps the sibling Scrollbar's value onto the material's _Angle and _Color properties,
 * so the material follows the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindCircleForShader : MonoBehaviour
{
    private Scrollbar scrollbar
    {
        get
        {
            return GetComponent<Scrollbar>();
        }
    }
 
    #region Member Variables
 
    [SerializeField]
    private Color start;         // Any start colour
    [SerializeField]
    private Color end;           // Any end colour
 
    [SerializeField]
    private Material CircleMaterial;
 
 
    #endregion
 
    // Update is called once per frame
    private void Update()
    {
        // Value 0 gives -3.14, 0.5 gives 0 and 1 gives 3.14, close to one full turn.
        CircleMaterial.SetFloat ("_Angle", Mathf.Lerp (-3.14f, 3.14f, scrollbar.value));
        CircleMaterial.SetColor("_Color", Color.Lerp (start, end, scrollbar.value));
 
    }
}
