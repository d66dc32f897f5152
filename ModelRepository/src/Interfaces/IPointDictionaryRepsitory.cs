/*
 * Extends the generic PointDictionary repository with a full listing and a point-name lookup by
 * mark id.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IPointDictionaryRepsitory : IRepository<PointDictionary, Guid>
    {
        IEnumerable<PointDictionary> GetAll();
        string GetPointName(string markId);
    }
}
