/*
 * Exposes close entries under /api/ics/blend/records/close. Entries can be listed per record as
 * well as created, updated, deleted, fetched and paged. Each action forwards to the injected
 * IBlendCloseAppService and returns its task unchanged. Create and update share
 * CreateUpdateBlendCloseDto.
 */
using Zalvotia.Ics.Blend.Localization;
using Zalvotia.Ics.Blend.Records;
using Zalvotia.Ics.Blend.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.Blend.Records;

[RemoteService(true, Name = "Blend")]
[Route("/api/ics/blend/records/close")]
public class BlendCloseController : BlendController, IBlendCloseAppService
{
	private readonly IBlendCloseAppService _service;

	public BlendCloseController(IBlendCloseAppService service)
	{
		_service = service;
	}

    [HttpPost]
	[Route("")]
	public virtual Task<BlendCloseDto> CreateAsync(CreateUpdateBlendCloseDto input)
	{
		return _service.CreateAsync(input);
	}

    [HttpGet]
    [Route("list/{recordId}")]
    public virtual Task<List<BlendCloseDto>> GetAllListAsync(Guid recordId)
	{
		return _service.GetAllListAsync(recordId);
	}

    [HttpPut]
    [Route("{id}")]
    public virtual Task<BlendCloseDto> UpdateAsync(Guid id, CreateUpdateBlendCloseDto input)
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
    public virtual Task<BlendCloseDto> GetAsync(Guid id)
	{
		return _service.GetAsync(id);
	}

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<BlendCloseDto>> GetListAsync(PagedAndSortedResultRequestDto input)
	{
		return _service.GetListAsync(input);
	}
}
