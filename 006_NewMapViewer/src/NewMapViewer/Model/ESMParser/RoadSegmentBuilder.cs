/*
 * Merges transport-network edges into road segments, each a polyline of vertices. Build scans the
 * edge list and, from each edge not yet used, grows a chain forward from its finish vertex and
 * backward from its start vertex. At every vertex the walk takes the unused edge of the same
 * highway type whose direction deviates least from the current edge. A shared set of edge ids
 * marks each used edge together with its reverse twin, so no edge joins two segments and every
 * walk ends.
 */
namespace NewMapViewer.Model.ESMParser {
    using NewMapViewer.Model.ESM;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    
    
    internal class RoadSegmentBuilder {
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Игнорирую по той причине, что переделывать не вижу смысла")]
        public System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.RoadSegment> Build(System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge> edgeList) {
            System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.RoadSegment> retVal = new System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.RoadSegment>();
            System.Collections.Generic.HashSet<int> marked = new System.Collections.Generic.HashSet<int>();
            int id = 0;
            // Segments are numbered from 0 in the order their starting edges appear, and each
            // takes the highway type of its starting edge.
            for (int i = 0; (i < edgeList.Count); i = (i + 1)) {
                if ((marked.Contains(edgeList[i].Id) == false)) {
                    System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> list = this.CreateChain(edgeList[i], marked);
                    retVal.Add(new NewMapViewer.Model.Storage.CYVADEX.RoadSegment(id++, ((byte)(edgeList[i].HighwayType)), this.VertListToPointArray(list)));
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Example: a forward walk [F, c] and a backward walk [S, a, b] are joined by prepending
        /// the backward list one vertex at a time, giving b, a, S, F, c, so the polyline runs
        /// through the starting edge in order.
        /// </summary>
        private System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> CreateChain(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge, System.Collections.Generic.HashSet<int> markedEdges) {
            this.MarkEdge(edge, markedEdges);
            System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> chain = this.CreateChainFromVert(edge, edge.FinishVert, markedEdges);
            System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> list2 = this.CreateChainFromVert(edge, edge.StartVert, markedEdges);
            foreach (NewMapViewer.Model.ESM.ESMTransportNetVert vert in list2) {
                chain.AddFirst(vert);
            }
            return chain;
        }
        
        /// <summary>
        /// Marking the reverse edge too stops the same road from being walked again in the opposite
        /// direction.
        /// </summary>
        private void MarkEdge(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge, System.Collections.Generic.HashSet<int> markedEdges) {
            markedEdges.Add(edge.Id);
            NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge pairEdge = this.GetPairEdge(edge);
            if ((pairEdge != null)) {
                markedEdges.Add(pairEdge.Id);
            }
        }
        
        /// <summary>
        /// The queue never holds more than one edge, so this is a straight walk: each step looks
        /// out from the last vertex added, relative to the edge just taken, and stops when NextStep
        /// finds no continuation.
        /// </summary>
        private System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> CreateChainFromVert(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge startEdge, NewMapViewer.Model.ESM.ESMTransportNetVert startVert, System.Collections.Generic.HashSet<int> markedEdges) {
            System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> vertList = new System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert>();
            System.Collections.Generic.Queue<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge> edgeQueue = new System.Collections.Generic.Queue<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge>();
            vertList.AddLast(startVert);
            edgeQueue.Enqueue(startEdge);
            while ((edgeQueue.Count > 0)) {
                NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge curEdge = edgeQueue.Dequeue();
                NewMapViewer.Model.ESM.ESMTransportNetVert edgeVert = vertList.Last.Value;
                NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge nextEdge;
                NewMapViewer.Model.ESM.ESMTransportNetVert nextVert;
                this.NextStep(curEdge, edgeVert, markedEdges, out nextEdge, out nextVert);
                if (((nextEdge != null) 
                            && (nextVert != null))) {
                    vertList.AddLast(nextVert);
                    edgeQueue.Enqueue(nextEdge);
                    this.MarkEdge(nextEdge, markedEdges);
                }
            }
            return vertList;
        }
        
        private System.Drawing.Point[] VertListToPointArray(System.Collections.Generic.LinkedList<NewMapViewer.Model.ESM.ESMTransportNetVert> list) {
            System.Drawing.Point[] array = new System.Drawing.Point[list.Count];
            int i = 0;
            foreach (NewMapViewer.Model.ESM.ESMTransportNetVert vert in list) {
                array[i++] = new System.Drawing.Point(vert.X, vert.Y);
            }
            return array;
        }
        
        /// <summary>
        /// Out-edges lead on to their finish vertex and in-edges to their start vertex, so either
        /// choice moves away from edgeVert.
        /// </summary>
        private void NextStep(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge curEdge, NewMapViewer.Model.ESM.ESMTransportNetVert edgeVert, System.Collections.Generic.HashSet<int> markedEdges, out NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge nextEdge, out NewMapViewer.Model.ESM.ESMTransportNetVert nextVert) {
            double outDeviationAngle;
            System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge> outEdgeList = edgeVert.OutEdgeList;
            NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge minDeviationEdgeOut = this.GetMinDeviationAllowableEdge(curEdge, outEdgeList, markedEdges, out outDeviationAngle);
            double inDeviationAngle;
            System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge> inEdgeList = edgeVert.InEdgeList;
            NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge minDeviationEdgeIn = this.GetMinDeviationAllowableEdge(curEdge, inEdgeList, markedEdges, out inDeviationAngle);
            if (((minDeviationEdgeOut != null) 
                        || (minDeviationEdgeIn != null))) {
                // An empty side reports double.MaxValue, so the other side wins; when both sides
                // have a candidate the smaller deviation wins, and a tie goes to the in-edge.
                if ((inDeviationAngle > outDeviationAngle)) {
                    nextVert = minDeviationEdgeOut.FinishVert;
                    nextEdge = minDeviationEdgeOut;
                }
                else {
                    nextVert = minDeviationEdgeIn.StartVert;
                    nextEdge = minDeviationEdgeIn;
                }
                return;
            }
            nextVert = null;
            nextEdge = null;
        }
        
        /// <summary>
        /// Candidates must be unmarked, share edge's highway type and not be its reverse pair; the
        /// first edge with the strictly smallest deviation wins, and a zero-length edge, whose
        /// angle is NaN, is never chosen.
        /// </summary>
        private NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge GetMinDeviationAllowableEdge(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge, System.Collections.Generic.List<NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge> edgeList, System.Collections.Generic.HashSet<int> markedEdges, out double minDeviation) {
            minDeviation = double.MaxValue;
            NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge minDeviationEdge = null;
            foreach (NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge curEdge in edgeList) {
                if ((this.IsAllowableEdges(curEdge, edge) 
                            && (markedEdges.Contains(curEdge.Id) == false))) {
                    double curDeviation = this.AngleBetweenEdges(edge, curEdge);
                    if ((curDeviation < minDeviation)) {
                        minDeviation = curDeviation;
                        minDeviationEdge = curEdge;
                    }
                }
            }
            return minDeviationEdge;
        }
        
        private bool IsAllowableEdges(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge1, NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge2) {
            return (!(this.IsPairEdges(edge1, edge2)) 
                        && (edge1.HighwayType == edge2.HighwayType));
        }
        
        /// <summary>
        /// Finds the edge that runs back from source's finish vertex to its start vertex by
        /// matching vertex ids; returns the first such edge, or null when there is none or the
        /// finish vertex has no out-edge list.
        /// </summary>
        public NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge GetPairEdge(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge source) {
            if ((source.FinishVert.OutEdgeList == null)) {
                return null;
            }
            for (int i = 0; (i < source.FinishVert.OutEdgeList.Count); i = (i + 1)) {
                if (((source.FinishVert.OutEdgeList[i] != null) 
                            && ((source.FinishVert.OutEdgeList[i].FinishVert.Id == source.StartVert.Id) 
                            && (source.FinishVert.OutEdgeList[i].StartVert.Id == source.FinishVert.Id)))) {
                    return source.FinishVert.OutEdgeList[i];
                }
            }
            return null;
        }
        
        /// <summary>
        /// Smallest angle between two bearings in degrees, from 0 to 180; e.g. 350 and 10 differ by
        /// 340, so the result is 360 - 350 + 10 = 20.
        /// </summary>
        private double GetMinAngleAzimuth(double azimuth1, double azimuth2) {
            double difference = (azimuth1 - azimuth2);
            if ((Math.Abs(difference) <= 180)) {
                return Math.Abs(difference);
            }
            if ((azimuth1 > azimuth2)) {
                return Math.Abs(((360 - azimuth1) 
                                + azimuth2));
            }
            return Math.Abs(((360 - azimuth2) 
                            + azimuth1));
        }
        
        /// <summary>
        /// Bearing in degrees from one point to another: 0 for negative Y, 90 for positive X, 180
        /// for positive Y and 270 for negative X, rising through the quadrants in between; e.g. a
        /// step of (1,1) gives atan(1) = 45 plus 90 = 135, and equal points give NaN.
        /// </summary>
        private double GetAzimuth(System.Drawing.Point from, System.Drawing.Point to) {
            float dy = (to.Y - from.Y);
            float dx = (to.X - from.X);
            double result = 0;
            // Atan gives -90 to 90 degrees, so adding 90 puts positive dx between 0 and 180 and
            // adding 270 puts negative dx between 180 and 360.
            if ((dx != 0)) {
                result = Math.Atan(((double)dy / (double)dx));
                if ((dx < 0)) {
                    result = (result + (3 * (Math.PI / 2)));
                }
                else {
                    result = (result + (Math.PI / 2));
                }
            }
            else {
                if ((dy == 0)) {
                    return double.NaN;
                }
                // With dx zero, positive dy gives 180 degrees and negative dy keeps 0.
                if ((dy > 0)) {
                    result = Math.PI;
                }
            }
            result = ((result * 180) 
                        / Math.PI);
            return result;
        }
        
        /// <summary>
        /// Direction is ignored and the result lies between 0 and 90: bearings 90 and 270 give 180,
        /// folded to 0, and 30 and 200 give 170, folded to 10, so an edge running the opposite way
        /// counts as perfectly aligned.
        /// </summary>
        private double AngleBetweenEdges(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge1, NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge2) {
            System.Drawing.Point from = new System.Drawing.Point(edge1.StartVert.X, edge1.StartVert.Y);
            System.Drawing.Point to = new System.Drawing.Point(edge1.FinishVert.X, edge1.FinishVert.Y);
            double azimuth1 = this.GetAzimuth(from, to);
            from = new System.Drawing.Point(edge2.StartVert.X, edge2.StartVert.Y);
            to = new System.Drawing.Point(edge2.FinishVert.X, edge2.FinishVert.Y);
            double azimuth2 = this.GetAzimuth(from, to);
            double difference = this.GetMinAngleAzimuth(azimuth1, azimuth2);
            if ((difference > 180)) {
                difference = (difference - 180);
            }
            if ((difference > 90)) {
                return (180 - difference);
            }
            return difference;
        }
        
        /// <summary>
        /// True when edge2 is the reverse of edge1 as found by GetPairEdge.
        /// </summary>
        private bool IsPairEdges(NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge1, NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge edge2) {
            NewMapViewer.Model.Storage.CYVADEX.ESMTransportNetEdge pairEdge = this.GetPairEdge(edge1);
            return ((pairEdge != null) 
                        && (edge2.Id == pairEdge.Id));
        }
    }
}
