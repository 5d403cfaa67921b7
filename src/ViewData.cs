/*
 * Plain holder of an int, a FasterList of renderers and a GameObject.
 */
using Svelto.DataStructures;
using UnityEngine;

internal sealed class ViewData
{
    public int aipg;
    public FasterList<Renderer> aipf;
    public GameObject aioz;
}
