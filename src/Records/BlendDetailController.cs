/*
 * Exposes detail entries read-only under /api/ics/blend/records/detail. Entries can be listed for
 * one record, fetched by id or paged. Each action forwards to the injected IBlendDetailAppService,
 * and there are no create, update or delete routes.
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
[Route("/api/ics/blend/records/detail")]
public class BlendDetailController : BlendController, IBlendDetailAppService
{
	private readonly IBlendDetailAppService _service;

	public BlendDetailController(IBlendDetailAppService service)
	{
		_service = service;
	}

	[HttpGet]
    [Route("list/{recordId}")]
    public virtual Task<List<BlendDetailDto>> GetAllListAsync(Guid recordId)
	{
		return _service.GetAllListAsync(recordId);
	}

    [HttpGet]
    [Route("{id}")]
    public virtual Task<BlendDetailDto> GetAsync(Guid id)
	{
		return _service.GetAsync(id);
	}

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<BlendDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input)
	{
		return _service.GetListAsync(input);
	}
}
