/* Stand-in for RealtekAPI.dll, the switch maker's packet API (cannot be had): only the entry points
 * ETHflash_Lib calls. It builds the flash erase/start/write frames into the caller's buffer and
 * checks the switch's answers; the frame layout is in frame.h. */
#include "frame.h"

enum { RT_ERR_OK = 0, RT_ERR_FAILED = 1 };

int api_test(int input)
{
    return input;
}

int privevio_etherAccess_gen_eth_flash_erase_chip(const uint8_t *sourceMac, const uint8_t *targetMac, uint32_t size, uint32_t checksum, uint8_t *packet)
{
    frame_head(packet, targetMac, sourceMac, CMD_ERASE);
    put32(packet + OFF_SIZE, size);
    put32(packet + OFF_SUM, checksum);
    return RT_ERR_OK;
}

int privevio_etherAccess_rep_erase_check(const uint8_t *packet)
{
    return frame_is_answer(packet, CMD_ERASE) ? RT_ERR_OK : RT_ERR_FAILED;
}

int privevio_etherAccess_gen_flash_start(const uint8_t *sourceMac, const uint8_t *targetMac, uint32_t size, uint32_t checksum, uint8_t *packet)
{
    frame_head(packet, targetMac, sourceMac, CMD_START);
    put32(packet + OFF_SIZE, size);
    put32(packet + OFF_SUM, checksum);
    return RT_ERR_OK;
}

/* Takes the answer to start or to a write whose sequence id (the part the switch expects next)
 * is seqId; hands back its ack id (1: the whole image arrived) and the switch's running byte sum. */
int privevio_etherAccess_rep_write_check(const uint8_t *packet, uint32_t seqId, uint32_t *ackId, uint32_t *checksum)
{
    if (!(frame_is_answer(packet, CMD_START) || frame_is_answer(packet, CMD_WRITE)) || get32(packet + OFF_SEQ) != seqId)
        return RT_ERR_FAILED;
    *ackId = get32(packet + OFF_ACK);
    *checksum = get32(packet + OFF_SUM);
    return RT_ERR_OK;
}

int privevio_etherAccess_gen_eth_flash_write(const uint8_t *sourceMac, const uint8_t *targetMac, const uint8_t *flash, uint32_t len, uint32_t seqId, uint32_t checksum, uint8_t *packet)
{
    frame_head(packet, targetMac, sourceMac, CMD_WRITE);
    put32(packet + OFF_SUM, checksum);
    put32(packet + OFF_SEQ, seqId);
    put32(packet + OFF_ACK, len);
    memcpy(packet + OFF_DATA, flash, len);
    return RT_ERR_OK;
}
