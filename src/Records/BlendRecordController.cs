/*
 * Exposes records under /api/ics/blend/records/record, with closing, lookup, paging, two reports
 * and an alarm reset per client. Each action forwards to the injected IBlendRecordAppService and
 * returns that service's task unchanged.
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
[Route("/api/ics/blend/records/record")]
public class BlendRecordController : BlendController, IBlendRecordAppService
{
	private readonly IBlendRecordAppService _service;

	public BlendRecordController(IBlendRecordAppService service)
	{
		_service = service;
	}

    [HttpPost]
	[Route("close/{id}")]
	public virtual Task<BlendRecordDto> CloseAsync(Guid id, CloseBlendRecordDto input)
	{
		return _service.CloseAsync(id, input);
	}

    [HttpGet]
    [Route("{id}")]
    public virtual Task<BlendRecordDto> GetAsync(Guid id)
	{
		return _service.GetAsync(id);
	}

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<BlendRecordDto>> GetListAsync(BlendRecordPagedAndSortedResultRequestDto input)
	{
		return _service.GetListAsync(input);
	}

    [HttpGet]
	[Route("count-report")]
	public virtual Task<List<BlendCountReportDto>> GetCountReportListAsync()
	{
		return _service.GetCountReportListAsync();
	}

    [HttpGet]
	[Route("prod-mete-report")]
	public virtual Task<ListResultDto<BlendProdMeteReportDto>> GetProdMeteReportListAsync()
	{
		return _service.GetProdMeteReportListAsync();
	}

    [HttpPost]
    [Route("reset-alarm-state/{clientId}")]
    public Task<string> ResetAlarmStateAsync(Guid clientId)
	{
		return _service.ResetAlarmStateAsync(clientId);
    }
}
