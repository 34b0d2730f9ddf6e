using cyvadex.core.Data;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// Модель свойств сотрудника.
    /// </summary>
    public class StaffPropertiesModel : IDictionaryPropertiesModel
    {
        /// <summary>
        /// Связанная сущность.
        /// </summary>
        Staff _entity;

        /// <summary>
        /// Конструктор - с инициализацией связанной сущности.
        /// </summary>
        /// <param name="entity">Инициализуремая сущность.</param>
        public StaffPropertiesModel(object entity)
        {
            this.SetEntity(entity);
        }

        /// <summary>
        /// Установка связанной сущности.
        /// </summary>
        /// <param name="entity">Сущность.</param>
        public void SetEntity(object entity)
        {
            // A non-Staff object throws InvalidCastException here. Null is accepted, and Id then
            // throws when read.
            _entity = (Staff)entity;
        }

        /// <summary>
        /// Идентификатор сотрудника.
        /// </summary>
        public string Id
        {
            // Reads through to the entity on every call, so it reflects the entity set last.
            get { return _entity.Id; }
        }
    }
}
