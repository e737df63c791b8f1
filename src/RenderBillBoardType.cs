/*
 * Lists three billboard orientations: Normal, Horizontal and Vertical.
 */
using UnityEngine;

public enum RenderBillBoardType
{
    Normal,
    Horizontal,
    Vertical
}
