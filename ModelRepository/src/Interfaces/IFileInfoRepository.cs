/*
 * Extends the generic Guid-keyed repository for the aliased model FileInfo entity with a full
 * listing.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;
using FileInfo = MSCompactDBModel.FileInfo;

namespace Model.Repository.Interfaces
{
    public interface IFileInfoRepository : IRepository<FileInfo, Guid>
    {
        IEnumerable<FileInfo> GetAll();
    }
}
