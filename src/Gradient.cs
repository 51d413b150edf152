/*
 * UI vertex effect that tints each vertex by its height. One pass finds the lowest and highest y.
 * A second pass lerps each vertex from bottomColor to topColor by its fraction of that span.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

    /// <summary>
    /// 通过设置UIText的基颜色和基颜色,最终达到渐变色的效果.
    /// </summary>
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseVertexEffect
    {
        [SerializeField]private Color32 topColor = Color.white;
        [SerializeField]private Color32 bottomColor = Color.black;

        public override void ModifyVertices(List<UIVertex> vertexList)
        {
            if (!IsActive() || vertexList.Count == 0)
                return;

            var count = vertexList.Count;
            float bottomY, topY;
            bottomY = vertexList[0].position.y;
            topY = vertexList[0].position.y;
            // Both bounds start at the first vertex, so else-if is enough: a y cannot be both
            // above topY and below bottomY.
            for (var i = 1; i < count; i++)
            {
                float y = vertexList[i].position.y;
                if (y > topY)
                {
                    topY = y;
                }
                else if (y < bottomY)
                {
                    bottomY = y;
                }
            }

            var uiElementHeight = topY - bottomY;
            for (var i = 0; i < count; i++)
            {
                UIVertex uiVertex = vertexList[i];
                // Example: with bottomY 0, topY 20 and a vertex at y 5, the vertex gets the colour
                // a quarter of the way from bottomColor to topColor.
                uiVertex.color = Color32.Lerp(bottomColor, topColor,(uiVertex.position.y - bottomY) / uiElementHeight);
                // UIVertex is a struct, so the changed copy must be written back into the list.
                vertexList[i] = uiVertex;
            }
        }
    }
