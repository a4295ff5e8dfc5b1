// Stands in for NGUI's TweenScale: the scripts only switch it on and off, so it holds no tween.
using UnityEngine;

public class TweenScale : MonoBehaviour { }
