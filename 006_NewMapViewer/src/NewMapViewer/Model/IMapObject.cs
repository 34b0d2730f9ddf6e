/*
 * Internal quad tree item that carries an Int32 type code and an array of points.
 */
using System;
using System.Drawing;

namespace NewMapViewer.Model
{
    internal interface IMapObject : QTree.IQuadTreeItem
    {
        Int32 ObjectType { get; }

        Point[] Points { get; }
    }
}
