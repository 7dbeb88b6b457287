/*
 * Contract that builds an AutoMapper MapperConfiguration and maps a source object to a destination
 * type with a given configuration.
 */
using AutoMapper;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IMapperService
    {
        TDest MapManual<TDest, TSource>(MapperConfiguration config, TSource source);
        MapperConfiguration Map();
    }
}
