/*
 * Exposes three Texture2D fields for the inspector and, through ExecuteInEditMode, also runs in
 * the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OsveziTeksture : MonoBehaviour
{
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaZaNoktiBezStikera; 
    public Texture2D tekturaMaskaZaGlitter;
    void Start()
    {
    }
    
    public void Refresh()
    {
    }
}
