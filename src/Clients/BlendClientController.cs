/*
 * Exposes client create, read, update, delete and listing over HTTP under
 * /api/ics/blend/clients/client. Each action passes its arguments unchanged to the injected
 * IBlendClientAppService and returns that call's task. Validation, persistence and mapping
 * therefore all happen in that service.
 */
using Zalvotia.Ics.Blend.Clients;
using Zalvotia.Ics.Blend.Clients.Dtos;
using Zalvotia.Ics.Blend.Localization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.Blend.Clients;

/// <summary>
/// The remote service name "Blend" groups these endpoints with the other Blend controllers.
/// </summary>
[RemoteService(true, Name = "Blend")]
[Route("/api/ics/blend/clients/client")]
public class BlendClientController : BlendController, IBlendClientAppService
{
	/// <summary>
	/// The controller implements the same interface it wraps, so this field is the real
	/// implementation the actions delegate to.
	/// </summary>
	private readonly IBlendClientAppService _service;

    public BlendClientController(IBlendClientAppService service)
	{
		_service = service;
	}

    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<BlendClientDto>> GetAllListAsync()
	{
		return _service.GetAllListAsync();
	}

    [HttpPost]
    [Route("")]
    public virtual Task<BlendClientDto> CreateAsync(CreateUpdateBlendClientDto input)
	{
		return _service.CreateAsync(input);
	}

    [HttpPut]
    [Route("{id}")]
    public virtual Task<BlendClientDto> UpdateAsync(Guid id, CreateUpdateBlendClientDto input)
	{
		return _service.UpdateAsync(id, input);
	}

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
	{
		return _service.DeleteAsync(id);
	}

    [HttpGet]
    [Route("{id}")]
    public virtual Task<BlendClientDto> GetAsync(Guid id)
	{
		return _service.GetAsync(id);
	}

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<BlendClientDto>> GetListAsync(PagedAndSortedResultRequestDto input)
	{
		return _service.GetListAsync(input);
	}
}
