using System.Collections.Generic;

namespace SelneRio.TransportNet
{
	/// <summary>
	/// Класс - список рёбер транспортной сети.
	/// </summary>
	public class CListEdgesTransportNetLocal
	{
		#region Поля классов

		/// <summary>
		/// Список рёбер.
		/// </summary>
		private List<CEdgeTransportNetLocal> pListEdges;

		#endregion

		#region Свойства

		/// <summary>
		/// Количество элементов в списке.
		/// </summary>
		public int Count
		{
			get
			{
				if(this.pListEdges == null)
					return 0;

				return this.pListEdges.Count;
			}
		}

		/// <summary>
		/// Список рёбер.
		/// </summary>
		public List<CEdgeTransportNetLocal> ListEdges
		{
			get
			{
				return this.pListEdges;
			}
		}

		#endregion

		#region Конструктор
				
		/// <summary>
		/// Конструктор.
		/// </summary>
		public CListEdgesTransportNetLocal()
		{
			this.pListEdges = new List<CEdgeTransportNetLocal>();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Добавить ребро.
		/// </summary>
		/// <param name="_pEdge">Ребро.</param>
		/// <returns>Результат операции.</returns>
		public _e_OperationEdgesError AddEdge(CEdgeTransportNetLocal _pEdge)
		{
			// A null edge is rejected with EdgeIsNull. Duplicates and repeated edges are accepted.
			if( _pEdge != null )
			{
				this.pListEdges.Add(_pEdge);
				// The vertices list their edges, so a route can be searched from them.
				if (_pEdge.VertStart != null)
					_pEdge.VertStart.ListOutEdges.Add(_pEdge);
				if (_pEdge.VertFinish != null)
					_pEdge.VertFinish.ListInEdges.Add(_pEdge);
				return _e_OperationEdgesError.Success;
			}

			return _e_OperationEdgesError.EdgeIsNull;
		}

		/// <summary>
		/// Получить ребро по индексу.
		/// </summary>
		/// <param name="iIndex">Индекс.</param>
		/// <returns>Найденное ребро или null.</returns>
		public CEdgeTransportNetLocal this[int iIndex]
		{
			get
			{
				if(this.pListEdges == null)
					return null;

				// An out-of-range index returns null instead of throwing, so callers must check
				// the result.
				if (iIndex < 0 || iIndex >= this.pListEdges.Count)
					return null;

				return this.pListEdges[iIndex];
			}
		}
		#endregion
	}
}
